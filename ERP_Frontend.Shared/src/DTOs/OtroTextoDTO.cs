using System.ComponentModel.DataAnnotations;
using ERP_Frontend.Shared.UI.Interfaces;

namespace ERP_Frontend.Shared.DTOs
{
    public class OtroTextoDTO : IOtroTextoModal
    {
        public int IdOtroTexto { get; set; }

        public long IdFactura { get; set; }

        /// <summary>
        /// Codigo must be 2 to 100 characters; Required with AllowEmptyStrings false also rejects
        /// empty and whitespace-only input.
        /// </summary>
        [MinLength(2, ErrorMessage = "Debe ingresar al menos 2 caracteres")]
        [MaxLength(100, ErrorMessage = "Debe ingresar 100 caracteres máximo")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]
        public string Codigo { get; set; } = null!;

        /// <summary>
        /// Valor is optional, but when present it is capped at 500 characters.
        /// </summary>
        [StringLength(500, ErrorMessage = "El contenido no puede exceder 500 caracteres")]
        public string? Valor { get; set; }

        /// <summary>
        /// These nullable flags leave null distinct from false, so callers must handle all three
        /// states.
        /// </summary>
        public bool? ValorPersonalizado { get; set; }

        public string? NombreAMostrar { get; set; }

        public bool? Requerido { get; set; }

        public string? IdTipoCampo { get; set; }

        public bool? ValorPorTerminal { get; set; }

        public bool? IncluirSoloConValor { get; set; }
    }

}
