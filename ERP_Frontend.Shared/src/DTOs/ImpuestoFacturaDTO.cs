using System.ComponentModel.DataAnnotations;
using ERP_Frontend.Shared.UI.Interfaces;


namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Tax line of a sales invoice; only the key differs from the shared base.
    /// </summary>
    public class ImpuestoFacturaDTO : ImpuestoDocumento
    {
        [Key]
        public long IdFactura { get; set; }
    }
}
