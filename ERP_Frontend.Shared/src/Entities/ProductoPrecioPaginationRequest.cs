namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de precios de un producto
    /// </summary>
    public class ProductoPrecioPaginationRequest : PaginationRequest
    {
        /// <summary>ID del producto</summary>
        public long IdProducto { get; set; }
    }
}
