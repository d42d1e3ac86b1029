using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class ProductoEquivalenciaDTO
    {
        [Key]
        public long IdProductoEquivalencias { get; set; }
        /// <summary>
        /// Both product links are nullable; Codigo is required in shape and capped at 20
        /// characters.
        /// </summary>
        public long? IdProducto { get; set; }
        [StringLength(20)]
        public string Codigo { get; set; } = null!;
        public long? IdProductoEquivalente { get; set; }
        [StringLength(50)]
        public string? Detalle { get; set; }

        /// <summary>
        /// Navigation objects may be absent even when the matching id is set.
        /// </summary>
        public virtual ProductoDTO? IdProductoEquivalenteNavigation { get; set; }
        public virtual ProductoDTO? IdProductoNavigation { get; set; }
    }
}
