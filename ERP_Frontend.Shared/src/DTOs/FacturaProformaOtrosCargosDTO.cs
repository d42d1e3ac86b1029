using ERP_Frontend.Shared.UI.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Extra charge on a proforma. The key is IdFacturaProformaOtrosCargos together with
    /// IdFacturaProforma.
    /// </summary>
    public class FacturaProformaOtrosCargosDTO : DocumentoOtrosCargos
    {
        public FacturaProformaOtrosCargosDTO()
        {
        }
        [Key]
        public new int IdFacturaProformaOtrosCargos { get; set; }
        [Key]
        public long IdFacturaProforma { get; set; }
    }
}
