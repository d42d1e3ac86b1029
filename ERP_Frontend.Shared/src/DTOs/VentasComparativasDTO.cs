using System.Collections.Generic;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Request para obtener el reporte comparativo de ventas
/// </summary>
public class VentasComparativasRequest
{
    public int IdContribuyente { get; set; }
    public string? IdSucursal { get; set; }
    /// <summary>
    /// Example: with the default 6, the current month is compared against the six months before it.
    /// </summary>
    public int MesesComparar { get; set; } = 6; // Meses anteriores para comparar (por defecto 6)
}

/// <summary>
/// Ventas de un mes específico agrupadas por día
/// </summary>
public class VentasMensualesSerie
{
    public string NombreMes { get; set; } = string.Empty;
    /// <summary>
    /// Identifies the year and month of the series and keeps months of different years apart.
    /// </summary>
    public string PeriodoKey { get; set; } = string.Empty; // "2025-04", "2024-03", etc.
    public bool EsMesActual { get; set; }
    public List<VentaDiaria> VentasDiarias { get; set; } = new();
    public decimal TotalMes { get; set; }
    public int TotalDocumentosMes { get; set; }
}

/// <summary>
/// Ventas agrupadas por día del mes
/// </summary>
public class VentaDiaria
{
    /// <summary>
    /// Days with no sales may be absent, so the list does not always hold every day of the month.
    /// </summary>
    public int Dia { get; set; } // 1-31
    public decimal TotalVentas { get; set; }
    public int CantidadDocumentos { get; set; }
}

/// <summary>
/// Promedio histórico de ventas por día del mes (para comparación)
/// </summary>
public class VentaDiariaPromedio
{
    public int Dia { get; set; } // 1-31
    public decimal PromedioVentas { get; set; }
    /// <summary>
    /// The average for a day is taken over these months only. A day that exists in only some months
    /// has fewer data points.
    /// </summary>
    public int MesesConDatos { get; set; } // Cuántos meses tienen datos para este día
}

/// <summary>
/// Resultado completo del reporte comparativo
/// </summary>
public class VentasComparativasResultDTO
{
    public List<VentasMensualesSerie> Series { get; set; } = new();
    public List<VentaDiariaPromedio> PromedioHistorico { get; set; } = new();
    
    // Métricas calculadas
    public decimal TotalMesActual { get; set; }
    public decimal PromedioMesesAnteriores { get; set; }
    /// <summary>
    /// Example: Actual 1200 and Promedio 1000 give 20. A Promedio of 0 makes the formula undefined.
    /// </summary>
    public decimal PorcentajeVariacion { get; set; } // ((Actual - Promedio) / Promedio * 100)
    public int TotalDocumentosMesActual { get; set; }
    public decimal PromedioDocumentosMesesAnteriores { get; set; }
}
