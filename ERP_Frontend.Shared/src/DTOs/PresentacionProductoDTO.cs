using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class PresentacionProductoDTO
    {
        [Key]
        public int IdPresentacion { get; set; }
        public int IdContribuyente { get; set; }
        /// <summary>
        /// Codigo is optional but limited to ten characters.
        /// </summary>
        [StringLength(10)]
        [DisplayName("Código")]
        public string? Codigo { get; set; }
        /// <summary>
        /// Required rejects a null or empty Nombre even though the type is nullable; at most 50
        /// characters.
        /// </summary>
        [Required(ErrorMessage = "El nombre es requerido")]
        [StringLength(50)]
        [DisplayName("Nombre")]
        public string? Nombre { get; set; }
        [StringLength(100)]
        [DisplayName("Descripción")]
        public string? Descripcion { get; set; }
        /// <summary>
        /// New presentations start active.
        /// </summary>
        [DisplayName("Activo")]
        public bool Activo { get; set; } = true;
        /// <summary>
        /// These dates are non-nullable, so an unset value is DateTime.MinValue.
        /// </summary>
        public DateTime FechaRegistro { get; set; }
        public DateTime FechaModifica { get; set; }
        [StringLength(3)]
        public string? IdSucursal { get; set; }
    }
}
