using System;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Reference from an invoice to another document, keyed by IdFactura and NumeroInterno.
    /// </summary>
    public class FacturaReferenciaDTO : IReferenciaDTO
    {
        public FacturaReferenciaDTO()
        {
        }
        [Key]
        public new long IdFactura { get; set; }

        [Key]
        public new int NumeroInterno { get; set; }
        /// <summary>
        /// Required has no effect on a non-nullable DateTime, which always has a value. An unset
        /// date stays DateTime.MinValue.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]
        public new DateTime FechaEmision { get; set; }
        [StringLength(2)]
        new public string? TipoDoc { get; set; } = null;
        [StringLength(50)]
        new public string? Numero { get; set; } = null;
        [StringLength(2)]
        new public string? Codigo { get; set; } = null;
        /// <summary>
        /// MinLength validation skips null, so Razon may be left empty. A value must have 3 to 180
        /// characters.
        /// </summary>
        [StringLength(180), MinLength(3, ErrorMessage = "Debe ingresar al menos 3 caracteres")]
        new public string? Razon { get; set; } = null;
        /// <summary>
        /// These fields are used only when the matching Habilita flag is true. When filled, they
        /// need 5 to 100 characters.
        /// </summary>
        [StringLength(100)]
        [MinLength(5, ErrorMessage = "Debe ingresar al menos 5 caracteres")]
        new public string? TipoDocRefOtro { get; set; }
        [StringLength(100)]
        [MinLength(5, ErrorMessage = "Debe ingresar al menos 5 caracteres")]
        new public string? CodigoReferenciaOtro { get; set; }
        public new bool HabilitaTipoDocRefOtro => TipoDoc == "99";
        public new bool HabilitaCodigoReferenciaOtro => Codigo == "99";
    }
}
