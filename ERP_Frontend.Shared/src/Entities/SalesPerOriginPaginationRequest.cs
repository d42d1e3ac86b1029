namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Class to handle the Pagination request
    /// </summary>
    public partial class SalesPerOriginPaginationRequest : PaginationRequest
    {
        /// <summary>
        /// Propiedad donde almacenamos Id del origen ventas para filtrar por origen
        /// </summary>
        public int? idOrigen { get; set; }
    }
}
