using ERP_Frontend.Shared.UI.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Extra text line of a proforma. The new members hide the IOtroTextoModal ones, so code typed
    /// as the interface sees the interface members, not these.
    /// </summary>
    public class FacturaProformaOtroTextoDTO 
        : IOtroTextoModal
    {
        public FacturaProformaOtroTextoDTO()
        {
            
        }
        [Key]
        public new int IdOtroTexto { get; set; }
        public long IdFacturaProforma { get; set; }
        
        /// <summary>
        /// Codigo must have between 2 and 100 characters. Null or empty fails with "Campo
        /// requerido".
        /// </summary>
        [MinLength(2, ErrorMessage="Debe ingresar al menos 2 caracteres")]
        [MaxLength(100, ErrorMessage="Debe ingresar 100 caracteres máximo")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]
        new public string Codigo { get; set; } = null;

        /// <summary>
        /// Valor may be null. When set, it may have at most 500 characters.
        /// </summary>
        [StringLength(500, ErrorMessage = "El contenido no puede exceder 500 caracteres")]
        new public string? Valor { get; set; }

        new public bool? ValorPersonalizado { get; set; }

        new public string? NombreAMostrar { get; set; }
        new public bool? Requerido { get; set; }
        new public string? IdTipoCampo { get; set; }
        new public bool? ValorPorTerminal { get; set; }
        new public bool? IncluirSoloConValor { get; set; }
    }
}
