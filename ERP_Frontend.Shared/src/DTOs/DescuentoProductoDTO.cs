namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// DTO para descuentos por producto.
    /// </summary>
    public class DescuentoProductoDTO : DescuentoDTO
    {
        /// <summary>
        /// Product discount with the product's code, name and branch.
        /// </summary>
        public string? CodigoProducto { get; set; }
        public string? NombreProducto { get; set; }
        public string? IdSucursal { get; set; }
    }
}
