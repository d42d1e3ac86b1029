using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// A product whose current tax rate differs from a suggested one, with current and suggested prices
/// so both can be compared.
/// </summary>
public class ProductoTarifaIncompatibleDTO
{
    public int IdContribuyente { get; set; }

    public long IdProducto { get; set; }

    [StringLength(20)]
    public string? Codigo { get; set; } = null;

    [StringLength(200)]
    public string? Detalle { get; set; } = null;

    /// <summary>
    /// Null when no suggested rate applies.
    /// </summary>
    public decimal? PrecioSugeridoConImpuesto { get; set; }

    public decimal PrecioActualConImpuesto { get; set; }

    public decimal? TarifaSugerida { get; set; }

    public decimal TarifaActual { get; set; }

    [StringLength(6)]
    public string? PorcentajeSugerido { get; set; }
}
