using System.Collections.Generic;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Physical count line whose stored stock changed after the count was saved. With Guardada 10,
/// Actual 12 and Fisica 8, DiferenciaOriginal is 2 and DiferenciaNueva is 4.
/// </summary>
public class ProductoStockCambioDTO
{
    public long IdProducto { get; set; }
    public string? Codigo { get; set; }
    public string? Detalle { get; set; }
    public decimal ExistenciaGuardada { get; set; }
    public decimal ExistenciaActual { get; set; }
    public decimal ExistenciaFisica { get; set; } // El valor que el usuario quiere poner
    public decimal DiferenciaOriginal { get; set; } // (Guardada - Física)
    public decimal DiferenciaNueva { get; set; }    // (Actual - Física)
}

/// <summary>
/// Result of checking a stock count adjustment before it is applied.
/// </summary>
public class TomaFisicaValidacionResultDTO
{
    public int IdAjuste { get; set; }
    public bool TieneCambios { get; set; }
    public List<ProductoStockCambioDTO> ProductosConCambios { get; set; } = new();
    /// <summary>
    /// Sent separately from the list, so a caller should not assume it matches
    /// ProductosConCambios.Count.
    /// </summary>
    public int CantidadProductosConCambios { get; set; }
    public string? Mensaje { get; set; }
}
