namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Gross profit figures for one product, in the currency named by NombreMoneda. All amounts
    /// come filled in. This class computes nothing.
    /// </summary>
    public class GananciaBrutaProductoDTO
    {
        public string? NombreMoneda { get; set; }
        public string? SimboloMoneda { get; set; }
        public long IdProducto { get; set; }
        public string? CodigoProducto { get; set; }
        public string? NombreProducto { get; set; }
        public decimal PrecioVentaPromedio { get; set; }
        public decimal CostoRealPromedio { get; set; }
        public decimal CantidadVendida { get; set; }
        public decimal TotalVentas { get; set; }
        public decimal TotalCosto { get; set; }
        public decimal GananciaBruta { get; set; }
        public decimal PorcentajeMargen { get; set; }
    }
}
