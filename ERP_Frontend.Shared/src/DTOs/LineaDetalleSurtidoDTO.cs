using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Component line of an assortment item, with the column precision matching the database.
/// </summary>
public class LineaDetalleSurtidoDTO
{
    public string? CodigoCABYSSurtido { get; set; }
    public string? TipoSurtido { get; set; }
    public string? CodigoSurtido { get; set; }
    /// <summary>
    /// Quantity keeps three decimal places, while the amounts keep five.
    /// </summary>
    [Column(TypeName = "decimal(16, 3)")]
    public decimal CantidadSurtido { get; set; }
    public string? UnidadMedidaSurtido { get; set; }
    public string? UnidadMedidaComercialSurtido { get; set; }
    public string? DetalleSurtido { get; set; }
    [Column(TypeName = "decimal(18, 5)")]
    public decimal PrecioUnitarioSurtido { get; set; }
    [Column(TypeName = "decimal(18, 5)")]
    public decimal MontoTotalSurtido { get; set; }
    [Column(TypeName = "decimal(18, 5)")]
    public decimal SubTotalSurtido { get; set; }
    [Column(TypeName = "decimal(18, 5)")]
    public decimal? BaseImponibleSurtido { get; set; }

    public List<ImpuestoSurtidoDTO>? Impuestos { get; set; }
    public List<DescuentoSurtidoDTO>? Descuentos { get; set; }
}

public class ImpuestoSurtidoDTO
{
    public string? CodigoImpuestoSurtido { get; set; }
    public string? CodigoImpuestoOTROSurtido { get; set; }
    public string? CodigoTarifaIVASurtido { get; set; }
    [Column(TypeName = "decimal(4, 2)")]
    public decimal? TarifaSurtido { get; set; }
    [Column(TypeName = "decimal(18, 5)")]
    public decimal MontoImpuestoSurtido { get; set; }
    /// <summary>
    /// Stored as decimal(5,4), so the value must lie between -9.9999 and 9.9999.
    /// </summary>
    [Column(TypeName = "decimal(5, 4)")]
    public decimal? FactorIVA { get; set; }
}

public class DescuentoSurtidoDTO
{
    [Column(TypeName = "decimal(18, 5)")]
    public decimal MontoDescuentoSurtido { get; set; }
    public string? CodigoDescuentoSurtido { get; set; }
    public string? DescuentoSurtidoOtros { get; set; }
}

/// <summary>
/// Result of packing assortment lines: the lines as JSON plus the summed totals of each amount.
/// </summary>
public class DetalleSurtidoResult
{
    public string? JsonDetalleSurtido { get; set; }
    public decimal SumaMontoTotalSurtido { get; set; }
    public decimal SumaSubTotalSurtido { get; set; }
    public decimal SumaImpuestosSurtido { get; set; }
    public decimal SumaDescuentosSurtido { get; set; }
}
