using System;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class ProductoLineaDTO
    {
        /// <summary>
        /// Each line belongs to one department; NombreDepartamento is for display only.
        /// </summary>
        public int IdLinea { get; set; }
        public int IdDepartamento { get; set; }

        /// <summary>
        /// Descripcion is required and at most 50 characters.
        /// </summary>
        [StringLength(50)]
        [Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido.")]
        public string Descripcion { get; set; } = null!;

        public DateTime FechaRegistro { get; set; }   
        public string? NombreDepartamento { get; set; }
    }
}
