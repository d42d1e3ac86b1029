using System;
using System.Collections.Generic;

namespace ERP_Frontend.Shared.DTOs.Hacienda
{
    /// <summary>
    /// Full detail of one receipt. The XML content defaults to an empty string, while the formatted
    /// XML may be null.
    /// </summary>
    public class DetalleComprobanteDTO
    {
        public string Clave { get; set; } = string.Empty;
        public string XmlFormateado { get; set; }
        public string XmlContent { get; set; } = string.Empty;
        public string TipoDocumento { get; set; }
        public string NumeroConsecutivo { get; set; }
        public DateTime? FechaEmision { get; set; }
        public string NombreEmisor { get; set; }
        public string IdentificacionEmisor { get; set; }
        public string NombreReceptor { get; set; }
        public string IdentificacionReceptor { get; set; }
        /// <summary>
        /// The totals are nullable, so a missing total stays distinct from a zero total.
        /// </summary>
        public decimal? TotalVenta { get; set; }
        public decimal? TotalDescuentos { get; set; }
        public decimal? TotalImpuesto { get; set; }
        public decimal? TotalComprobante { get; set; }
        public string Moneda { get; set; }
        public decimal? TipoCambio { get; set; }
        public string CondicionVenta { get; set; }
        public string MedioPago { get; set; }
        /// <summary>
        /// Lineas starts as an empty list, so a receipt without lines still gives a usable
        /// collection.
        /// </summary>
        public List<DetalleLineaDTO> Lineas { get; set; } = new List<DetalleLineaDTO>();
    }
}
