using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using ERP_Frontend.Shared.DataAnnotations;
using ERP_Frontend.Shared.DTOs.Solvavio;
using ERP_Frontend.Shared.UI.Interfaces;


namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Payment line of an invoice, with form-only fields for change, a saved client balance, loyalty
/// points and cash in dollars.
/// </summary>
public class MedioPagoFacturaDTO : MedioPagoDocumento, IMedioPago
{
    [Key]
    public long IdFactura { get; set; }
    
    [StringLength(50)]
    [RequiredIf(nameof(IdMedioPago), "80", ErrorMessage = "Debe ingresar el número de devolución")]
    public string? Documento {get;set;}

    #region Campos fuera de la entidad
    
    [Range(0, double.PositiveInfinity)]
    public decimal? PagaCon
    {
        get => _pagaCon;
        // Null is stored as 0, so the getter returns 0 instead of null.
        set => _pagaCon = value.GetValueOrDefault();
    }
    
    /// <summary>
    /// Change due: colones paid plus dollars converted, minus Monto. Example: 10000 paid plus 0
    /// against 8500 gives 1500. Returns 0 when nothing has been received, and null when there is no
    /// Monto. The setter drops assigned values.
    /// </summary>
    public decimal? Vuelto
    {
        get
        {
            if (Monto is null) return null;
            var recibido = PagaCon.GetValueOrDefault() + ColonesRecibidosEnDolares;
            return recibido > 0 ? recibido - Monto.GetValueOrDefault() : 0;
        }
        set { }
    }
    
    /// <summary>
    /// Required only when the code is 99.
    /// </summary>
    [RequiredIf(nameof(IdMedioPago), "99", AllowEmptyStrings=false, ErrorMessage = "Debe digitar una descripción del medio de pago")]
    [StringLength(100)]
    public string? MedioPagoOtros { get; set; }
    
    /// <summary>
    /// Campo fuera de la entidad sug usar en uso de saldo a favor de un cliente en una devolución, se usa como ref de ia devolución que gererará saldo a favor por la diferencia en la devolción y el saldo disponible.
    /// </summary>
    public int? IdDevolucionCliente { get; set; }

    /// <summary>
    /// Campo fuera de la entidad sug usar en uso de saldo a favor de un cliente en una devolución, se usa los montos disponibles que el cliente tiene a favor.
    /// </summary>
    public decimal? MontoDisponibleDevolucion { get; set; }
    public bool UsarSaldoCompleto { get; set; } = default!;
    public bool? PermitirUsarSinSaldo { get; set; } = false;

    // -- propiedades para integración SOLVAVIO
    public decimal? PuntosSolvavioDisponibles { get; set; }
    public decimal? MontoSolvavioDisponible { get; set; }
    public decimal? PuntosSolvavioCanjeados { get; set; }

    [StringLength(20)]
    public string? IdentificacionClienteSolvavio { get; set; }

    [System.Text.Json.Serialization.JsonIgnore]
    public bool SolvavioConsultaEnCurso { get; set; } = false;

    public List<SolvavioProductoCanjeadoDTO> DetalleCanjeSolvavio { get; set; } = new();

    #endregion

    #region Campos extra del pago en dolares del cliente
    [Range(0, double.PositiveInfinity)]
    public decimal MontoDolares
    {
        // Monto converted to dollars; returns 0 when no exchange rate is set, so it never divides
        // by zero. Example: 5200 at a rate of 520 gives 10.
        get => TipoCambio > 0 ? Monto.GetValueOrDefault() / TipoCambio : 0;
        set { }
    }
    [Range(0, double.PositiveInfinity)]
    public decimal? DolaresRecibidos { get; set; }
    public decimal TipoCambio { get; set; }
    public decimal ColonesRecibidosEnDolares
    {
        // Example: 10 dollars at a rate of 520 gives 5200 colones; returns 0 without a rate.
        get => TipoCambio > 0 ? DolaresRecibidos.GetValueOrDefault() * TipoCambio : 0;
    }
    #endregion

    private decimal _pagaCon = 0;

    /// <summary>
    /// Valida si el medio de pago seleccionado está dentro del rango de pagos personalizables.
    /// </summary>
    /// <returns>true si este suplidor está entre los medios de pagos personalizables, false de lo contrario</returns>
    public bool EsPersonalizado()
    {
        if (int.TryParse(IdMedioPago, out int idMedioPagoValue))
        {
            if (idMedioPagoValue >= 80 && idMedioPagoValue < 90)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Changes codes 80–89 to 99 and leaves every other code as it is. This must run after
    /// validation, because the 80 and 99 rules depend on the code.
    /// </summary>
    public void AjustarPersonalizados()
    {
        if (!EsPersonalizado()) return;
        IdMedioPago = "99";
    }

    /// <summary>
    /// Valida si el medio de pago seleccionado es efectivo
    /// </summary>
    /// <returns>true si el medio de pago es efectivo, false de lo contrario</returns>
    public bool EfectivoSeleccionado()
    {
        return IdMedioPago == "01";
    }
}
