namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Class to handle the Pagination request
    /// </summary>
    public partial class SalesPerClientPaginationRequest : PaginationRequest
    {
        /// <summary>
        /// Propiedad donde almacenamos el Id del receptor para filtrar por cliente
        /// </summary>
        public int? idReceptor { get; set; }
    }
}
