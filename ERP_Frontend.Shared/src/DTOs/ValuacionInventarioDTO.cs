using System.Collections.Generic;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// One inventory valuation row with cost, stock and optional sale prices.
/// </summary>
public class ValuacionInventarioDTO
{
    public string? CodigoInterno { get; set; }
    public string? CodigoBarras { get; set; }
    public string? Descripcion { get; set; }
    public decimal Existencia { get; set; }
    public decimal PrecioCosto { get; set; }
    /// <summary>
    /// Sent already computed and not derived here from Existencia and PrecioCosto.
    /// </summary>
    public decimal Subtotal { get; set; }
    public string? NombreDepartamento { get; set; }
    public string? NombreLinea { get; set; }
    public string? CodigoJalvofen { get; set; } // CABYS
    public decimal? PrecioLista { get; set; } // Precio Base
    /// <summary>
    /// Null when prices were not loaded, which differs from an empty list.
    /// </summary>
    public List<ProductoPrecioDTO>? Precios { get; set; } // List of Prices
}
