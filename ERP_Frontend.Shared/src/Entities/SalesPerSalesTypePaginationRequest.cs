namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Clase para manejar la solicitud de paginación para ventas por tipo de venta
    /// </summary>
    public partial class SalesPerSalesTypePaginationRequest : PaginationRequest
    {
        /// <summary>
        /// Propiedad donde almacenamos Id del tipo ventas para filtrar por tipo de venta
        /// </summary>
        public string? IdTipoVenta { get; set; }
    }
}
