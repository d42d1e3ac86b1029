using System;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Daily sales totals, kept separately for each currency.
/// </summary>
public class VentaDiariaChartDTO
{
    public DateOnly Fecha { get; set; }
    public decimal TotalColones { get; set; }
    public decimal TotalDolares { get; set; }
}
