using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// One movement on a customer's balance; it comes from either a receipt or a note through whichever
/// link is set.
/// </summary>
public class ReceptorBalanceDTO
{
    [Key]
    public int IdBalance { get; set; }

    public int IdReceptor { get; set; }

    public decimal Monto { get; set; }

    public DateTime FechaRegistro { get; set; }

    public decimal SaldoActual { get; set; }

    public decimal SaldoAnterior { get; set; }

    [StringLength(900)]
    public string Detalle { get; set; } = null;

    public int? IdRecibo { get; set; }

    public int? IdNota { get; set; }
}
