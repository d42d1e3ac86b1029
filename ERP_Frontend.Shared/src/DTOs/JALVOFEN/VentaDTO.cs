namespace ERP_Frontend.Shared.DTOs.JALVOFEN
{
    /// <summary>
    /// One distributor sale row. The required members must be set in the object initializer or the
    /// code does not compile.
    /// </summary>
    public class VentaDTO
    {
        public required string CodigoPaisJalvofen { get; set; }
        public required string CodigoDistribuidorJalvofen { get; set; }
        public int IdReceptor { get; set; }
        public required string CodigoJalvofenCliente { get; set; }
        public required string Nombre { get; set; }
        public string? OtrasSenas { get; set; }
        public string? NumTelefono { get; set; }
        public required string CodigoVendedor { get; set; }
        public required string NombreVendedor { get; set; }
        public required string CodigoProducto { get; set; }
        public required string CodigoJalvofenProducto { get; set; }
        public required string Detalle { get; set; }
        public decimal Cantidad { get; set; }
        public decimal MontoVenta { get; set; }
        public decimal MontoBruto { get; set; }
        public int UnidadesCaja { get; set; }
        /// <summary>
        /// The invoice and delivery dates are carried as strings, so their format is set by whoever
        /// fills them.
        /// </summary>
        public required string FechaFactura { get; set; }
        public string? FechaEntrega { get; set; }
        public string? CodigoProvincia { get; set; }
        public string? CodigoCanton { get; set; }
        public string? CodigoDistrito { get; set; }
        public string? CodigoTipoPuntoVenta { get; set; }
        public string? CodigoZonaVenta { get; set; }
        public string? CodigoRuta { get; set; }
        public required string NumeroConsecutivo { get; set; }
        public required string TipoDocumento { get; set; }
        public string? TipoVenta { get; set; }
    }
}
