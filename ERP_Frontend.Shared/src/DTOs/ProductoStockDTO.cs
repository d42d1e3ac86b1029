namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Stock plus the price and tax fields needed to list the product without a second load.
    /// </summary>
    public class ProductoStockDTO
    {
        public long IdProducto { get; set; }
        public decimal Existencia { get; set; }
        /// <summary>
        /// When false, stock is expected not to go below zero.
        /// </summary>
        public bool PermiteExistenciaNegativa { get; set; }

        // Campos adicionales para optimizar carga
        public string? Codigo { get; set; }
        public string? Detalle { get; set; }
        public int? IdTipoProducto { get; set; }
        public decimal PrecioUnitario { get; set; }
        public decimal? CostoReal { get; set; }
        public string? IdTipoImpuesto { get; set; }
        public string? IdTarifaImpuesto { get; set; }
        public decimal? PorcentajeImpuesto { get; set; }
    }
}
