using System;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class ProductoLocalizacionDTO
    {
        public int IdLocalizacion { get; set; }

        /// <summary>
        /// Descripcion is required, non-empty, and at most 50 characters.
        /// </summary>
        [StringLength(50)]
        [Required(AllowEmptyStrings = false, ErrorMessage = "Este campo es requerido")]
        public string Descripcion { get; set; } = null!;

        public int IdContribuyente { get; set; }

        public DateTime FechaRegistro { get; set; }
    }
}
