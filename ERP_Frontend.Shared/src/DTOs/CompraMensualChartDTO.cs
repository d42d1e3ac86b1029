namespace ERP_Frontend.Shared.DTOs
{
    public class CompraMensualChartDTO
    {
        /// <summary>
        /// One point per month, with colones and dollars kept in separate series.
        /// </summary>
        public int Mes { get; set; }
        public decimal TotalColones { get; set; }
        public decimal TotalDolares { get; set; }
    }
}
