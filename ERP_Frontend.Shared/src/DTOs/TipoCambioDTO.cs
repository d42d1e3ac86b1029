using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Buy and sell rates for one date. Fuente is limited to 10 characters by validation.
/// </summary>
public class TipoCambioDTO
{
    public int IdTipoCambio { get; set; }

    public DateOnly Fecha { get; set; }

    public decimal Compra { get; set; }

    public decimal Venta { get; set; }

    public DateTime FechaRegistro { get; set; }

    [StringLength(10)]
    public string? Fuente { get; set; }
}
