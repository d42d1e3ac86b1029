namespace ERP_Frontend.Shared.DTOs.XMLImport
{
    /// <summary>
    /// Parsed header, totals and lines of one supplier electronic invoice; EsValido and Errores
    /// carry the outcome of validation instead of exceptions.
    /// </summary>
    public class XMLFacturaImportDTO
    {
        public string Clave { get; set; } = string.Empty;
        public string NumeroConsecutivo { get; set; } = string.Empty;
        public string TipoDocumento { get; set; } = string.Empty;
        public DateTime FechaEmision { get; set; }
        
        public string EmisorNombre { get; set; } = string.Empty;
        public string EmisorTipoIdentificacion { get; set; } = string.Empty; // 01-Física, 02-Jurídica
        public string EmisorNumeroIdentificacion { get; set; } = string.Empty;
        public string EmisorCorreo { get; set; } = string.Empty;
        
        public string ReceptorNombre { get; set; } = string.Empty;
        public string ReceptorNumeroIdentificacion { get; set; } = string.Empty;
        
        /// <summary>
        /// Defaults to sale condition "01" when the XML has no CondicionVenta element.
        /// </summary>
        public string CondicionVenta { get; set; } = "01";
        public string PlazoCredito { get; set; } = string.Empty;
        
        /// <summary>
        /// Defaults to CRC with TipoCambio 1, so amounts in an invoice without currency data need
        /// no conversion.
        /// </summary>
        public string Moneda { get; set; } = "CRC";
        public decimal TipoCambio { get; set; } = 1m;
        
        public decimal TotalVenta { get; set; }
        public decimal TotalDescuento { get; set; }
        public decimal TotalImpuesto { get; set; }
        public decimal TotalOtrosCargos { get; set; }
        public decimal TotalComprobante { get; set; }
        
        /// <summary>
        /// Starts as an empty list, so an invoice with no detail lines yields zero lines rather
        /// than null.
        /// </summary>
        public List<XMLLineaDetalleDTO> Lineas { get; set; } = new();
        
        public bool EsValido { get; set; }
        public List<string> Errores { get; set; } = new();
        /// <summary>
        /// Set when the document type is outside what the import handles; TipoDocumentoDetectado
        /// keeps the detected type so the message can name it.
        /// </summary>
        public bool EsTipoDocumentoNoSoportado { get; set; }
        public string? TipoDocumentoDetectado { get; set; }
    }
}
