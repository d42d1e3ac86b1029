/*
 * Defines the JALVOFEN sales report shapes. One is a response that adds quantity, net and gross
 * totals to the standard page. The other is an Excel request holding a paging switch and a date
 * range as text.
 */
namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Totals for sales JALVOFEN
    /// </summary>
    public class VentasJalvofenTotals
    {
        public decimal totalCantidad { get; set; }
        public decimal totalNeto { get; set; }
        public decimal totalBruto { get; set; }
    }

    /// <summary>
    /// Paginated response for sales JALVOFEN with totals
    /// </summary>
    public class VentasJalvofenPaginationResponse<T> : PaginationResponse<T>
    {
        /// <summary>
        /// No initializer, so it is null until set.
        /// </summary>
        public VentasJalvofenTotals Totals { get; set; }
    }

    /// <summary>
    /// Request para generar o enviar reporte Excel de Ventas JALVOFEN
    /// </summary>
    public class JalvofenExcelRequest
    {
        public bool usePagination { get; set; }
        public string dateRange { get; set; } = string.Empty;
    }
}
