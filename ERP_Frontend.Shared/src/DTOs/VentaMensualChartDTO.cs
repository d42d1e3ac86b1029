namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Monthly sales totals, kept separately for each currency.
/// </summary>
public class VentaMensualChartDTO
{
    public int Mes { get; set; } // 1-12
    public decimal TotalColones { get; set; }
    public decimal TotalDolares { get; set; }
}
