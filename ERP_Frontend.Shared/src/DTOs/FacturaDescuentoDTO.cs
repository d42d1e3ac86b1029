using ERP_Frontend.Shared.UI.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// DTO para descuentos a nivel de documento en facturas de compra
    /// </summary>
    public class FacturaDescuentoDTO : DescuentoDocumento
    {
        /// <summary>
        /// Each document discount row is tied to one invoice through IdFactura.
        /// </summary>
        [Key]
        public int IdFacturaDescuento { get; set; }
        public long IdFactura { get; set; }
    }
}
