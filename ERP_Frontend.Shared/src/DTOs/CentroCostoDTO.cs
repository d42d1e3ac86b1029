using System;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Cost centre owned by one taxpayer.
    /// </summary>
    public class CentroCostoDTO
    {
        public int IdCentroCosto { get; set; }
        public int IdContribuyente { get; set; }

        /// <summary>
        /// The empty default fails Required, so Codigo and Nombre must be filled before validation
        /// passes.
        /// </summary>
        [Required(ErrorMessage = "El código es requerido")]
        [StringLength(20, ErrorMessage = "El código no puede exceder 20 caracteres")]
        public string Codigo { get; set; } = string.Empty;

        [Required(ErrorMessage = "El nombre es requerido")]
        [StringLength(100, ErrorMessage = "El nombre no puede exceder 100 caracteres")]
        public string Nombre { get; set; } = string.Empty;

        [StringLength(500, ErrorMessage = "La descripción no puede exceder 500 caracteres")]
        public string? Descripcion { get; set; }

        /// <summary>
        /// New cost centres start active.
        /// </summary>
        public bool Activo { get; set; } = true;
        public DateTime FechaRegistro { get; set; }
    }
}
