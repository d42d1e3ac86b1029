namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de logs de cambios de productos
    /// </summary>
    public class ChangeLogPaginationRequest : PaginationRequest
    {
        /// <summary>Filtrar por ID de producto</summary>
        public long IdProducto { get; set; }
        
        /// <summary>Filtrar por tipo de fuente de cambio</summary>
        public string? SourceTypeFilter { get; set; }
    }
}
