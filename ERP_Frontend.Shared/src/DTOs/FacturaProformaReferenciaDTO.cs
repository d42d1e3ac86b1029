using System;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Reference from a proforma to another document, keyed by IdFacturaProforma and NumeroInterno.
    /// Unlike FacturaReferenciaDTO, no minimum lengths are enforced here.
    /// </summary>
    public class FacturaProformaReferenciaDTO : IReferenciaDTO
    {
        public FacturaProformaReferenciaDTO()
        {
        }
        [Key]
        public new long IdFacturaProforma { get; set; }

        [Key]
        public new int NumeroInterno { get; set; }
        public new DateTime FechaEmision { get; set; }
        [StringLength(2)]
        new public string? TipoDoc { get; set; } = null;
        [StringLength(50)]
        new public string? Numero { get; set; } = null;
        [StringLength(2)]
        new public string? Codigo { get; set; } = null;
        [StringLength(180)]
        new public string? Razon { get; set; } = null;
        [StringLength(100)]
        new public string? TipoDocRefOtro { get; set; }
        [StringLength(100)]
        new public string? CodigoReferenciaOtro { get; set; }
        /// <summary>
        /// The free-text document type field is enabled only when TipoDoc is "99".
        /// </summary>
        public new bool HabilitaTipoDocRefOtro => TipoDoc == "99";
        /// <summary>
        /// The free-text reference code field is enabled only when Codigo is "99".
        /// </summary>
        public new bool HabilitaCodigoReferenciaOtro => Codigo == "99";

    }
}
