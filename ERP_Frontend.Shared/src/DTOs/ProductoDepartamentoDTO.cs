using System;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class ProductoDepartamentoDTO
    {

        public int IdDepartamento { get; set; }

        /// <summary>
        /// Descripcion is required, non-empty, and at most 50 characters.
        /// </summary>
        [StringLength(50)]
        [Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]

        public string Descripcion { get; set; } = null!;

        /// <summary>
        /// Departments belong to one IdContribuyente and optionally to a three-character branch.
        /// </summary>
        public int IdContribuyente { get; set; }

        public DateTime FechaRegistro { get; set; }

        [StringLength(3)]
        public string? IdSucursal { get; set; }
    }
}
