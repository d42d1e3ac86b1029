using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.UI.Utilities;

namespace ERP_Frontend.Shared.UI.Interfaces;

/// <summary>
/// A payment line. Vuelto is read-only and derived from PagaCon and Monto.
/// </summary>
public interface IMedioPago
{
    public string IdMedioPago { get; set; }
    public decimal? Monto { get; set; }
    public decimal? PagaCon { get; set; }
    /// <summary>
    /// Tells whether this line is a cash payment, where PagaCon and change apply.
    /// </summary>
    public bool EfectivoSeleccionado();
    public decimal? Vuelto { get; }
}
