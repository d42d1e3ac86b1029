using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Sales zone catalogue for one contribuyente, with a code of up to 3 characters. Both dates
    /// map to SQL datetime, which has a smaller range than DateTime.
    /// </summary>
    public class JalvofenZonaVentaDTO
    {
        [Key]
        public int IdJalvofenZonaVenta { get; set; }
        public int IdContribuyente { get; set; }
        [StringLength(3)]
        public string? Codigo { get; set; }
        [StringLength(70)]

        public string? Descripcion { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime FechaRegistro { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? FechaModifica { get; set; }
        public int IdUsuario { get; set; }
    }
}
