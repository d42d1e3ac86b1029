namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de devoluciones a proveedores
    /// </summary>
    public class DevolucionProviderPaginationRequest : PaginationRequest
    {
        /// <summary>
        /// ID del proveedor para filtrar las devoluciones(opcional)
        /// </summary>
        public int? IdProveedor { get; set; }
    }
}
