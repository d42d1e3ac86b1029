using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using ERP_Frontend.Shared.UI.Interfaces;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Tax line of a purchase invoice; MontoFijo is left out of JSON serialisation.
    /// </summary>
    public class ImpuestoFacturaCompraDTO : ImpuestoDocumento
    {
        [Key]
        public long IdFacturaCompra { get; set; }

        [JsonIgnore]
        public bool MontoFijo { get; set; }
    }
}
