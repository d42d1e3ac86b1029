/*
 * Adds to the base paging request a department grouping switch and optional filters for seller
 * user and terminal.
 */
namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Class to handle the Pagination request
    /// </summary>
    public partial class SalesPerSalesPersonPaginationRequest : PaginationRequest
    {
        public bool GroupByDepartment { get; set; }
        public int? IdUsuarioVendedor { get; set; }
        public string IdTerminal { get; set; }
    }
}
