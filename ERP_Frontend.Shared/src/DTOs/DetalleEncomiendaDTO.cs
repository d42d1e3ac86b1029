using ERP_Frontend.Shared.UI.Interfaces;
using ERP_Frontend.Shared.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using static ERP_Frontend.Shared.Utilities.ProductExtensions;
using static ERP_Frontend.Shared.Utilities.Enums;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Shipment line. Totals, discount and taxes are computed from quantity, unit price and the tax
/// list, and their setters discard incoming values.
/// </summary>
public class DetalleEncomiendaDTO : DetalleDocumento, ICloneable, IDetalleDocumento
{
    public DetalleEncomiendaDTO()
    {
        ImpuestoEncomiendas = new List<ImpuestoEncomiendaDTO>();
    }

    [Key]
    public long IdEncomienda { get; set; }

    [Key]
    public short NumeroLinea { get; set; }

    [StringLength(15)]
    public string? UnidadMedida { get; set; }

    private decimal _cantidad = 1.000M;

    [Required(ErrorMessage = "La cantidad es requerida")]
    [Range(0.001, 999999999.00, ErrorMessage = "La cantidad debe ser mayor a 0")]
    public decimal Cantidad
    {
        // Kept rounded to three decimals so totals use the same quantity that is shown.
        get => Math.Round(_cantidad, 3);
        set
        {
            // Zero or negative values are ignored, leaving the previous quantity in place.
            if (value > 0M)
            {
                // The discount is scaled to the new quantity. For example, a discount of 30 on 3
                // units becomes 50 when the quantity changes to 5.
                if (_montoDescuento > 0M && _cantidad > 0M)
                {
                    var montoDescuentoUnitario = _montoDescuento / _cantidad;
                    _montoDescuento = montoDescuentoUnitario * value;
                }

                // Assigned after the scaling, because the per-unit discount is derived from the
                // old quantity.
                _cantidad = value;
            }
        }
    }

    [StringLength(20)]
    public string? UnidadMedidaComercial { get; set; }

    [Required(ErrorMessage = "El detalle es requerido")]
    [StringLength(200)]
    public string Detalle { get; set; } = null!;

    [StringLength(20)]
    [Required(AllowEmptyStrings = false, ErrorMessage = "El código del producto es requerido")]
    public string? CodigoProducto { get; set; }

    public string? TipoCodigoProducto { get; set; }

    [Required(ErrorMessage = "El código CABYS es requerido")]
    [StringLength(13)]
    public string? Codigo { get; set; }

    public long? IdProducto { get; set; }

    private decimal _precioUnitario = 0M;

    [Required(AllowEmptyStrings = false, ErrorMessage = "El precio unitario es requerido")]
    public decimal PrecioUnitario
    {
        get => _precioUnitario;
        set => _precioUnitario = value;
    }
    public decimal MontoTotal
    {
        // Rounded to five decimals. 2.5 × 3 gives 7.5.
        get => Math.Round(PrecioUnitario * Cantidad, 5);
        set { }
    }
    public decimal SubTotal
    {
        get => Math.Round((MontoTotal - MontoDescuento), 5);
        set { }
    }
    public decimal MontoTotalLinea
    {
        // A line with no taxes adds 0, so the total equals SubTotal.
        get => Math.Round(SubTotal + (ImpuestoNeto ?? 0), 5);
        set { }
    }
    public bool validLine => (!string.IsNullOrEmpty(UnidadMedida) &&
                              Cantidad > 0M);
    public string? rowClass { get; set; }
    public decimal? Cajas { get; set; }

    public decimal? UnidadesPorCaja { get; set; }

    private decimal _montoDescuento = 0M;

    [StringLength(80)]
    [JsonPropertyOrder(1)]
    public string? NaturalezaDescuento { get; set; }
    [JsonInclude]
    [JsonPropertyOrder(1)]
    public decimal MontoDescuento
    {
        get => _montoDescuento;
        private set => _montoDescuento = value;
    }

    private string _codigoValido = string.Empty;

    [Range(0, 100, ErrorMessage = "El % de descuento debe estar entre 0 y 100")]
    public decimal PorcentajeDescuento
    {
        // This is derived from the stored amount rather than from what was set, so reading it back
        // may differ by rounding.
        get => MontoDescuento > 0 ? GetDiscountPercentage() : 0M;
        set => SetDiscountFromLine(value);
    }

    public void SetDiscountFromLine(decimal porcentaje)
    {
        // With a zero total there is nothing to discount, and any earlier discount is left
        // unchanged.
        if (MontoTotal == 0M)
            return;

        var Descuento = porcentaje.CompoundDiscountAmount(MontoTotal);

        // This replaces the earlier amount rather than adding to it, and the description is
        // cleared.
        AddDiscount(Descuento, porcentaje, string.Empty);
    }

    public string GetDiscountDescription() => (NaturalezaDescuento ?? "");

    public decimal GetDiscountPercentage()
    {
        if (MontoTotal == 0M)
            return 0M;
        else
            return Math.Round((_montoDescuento / MontoTotal) * 100M, 2);
    }

    /// <summary>
    /// The percentage and discount type are not stored, and the amount overwrites any earlier
    /// discount.
    /// </summary>
    public void AddDiscount(decimal amount, decimal porcentaje, string reason, string idTipoDescuento = "99")
    {
        _montoDescuento = amount;
        NaturalezaDescuento = reason;
    }

    public void RemoveDiscounts()
    {
        _montoDescuento = 0M;
        NaturalezaDescuento = "";
    }

    public decimal? BaseImponible { get; set; }

    /// <summary>
    /// Reading this rewrites each tax's Monto from the current SubTotal, so stored amounts always
    /// follow the line. Tarifa is in percent, so 13 on 100 gives 13.
    /// </summary>
    public decimal? ImpuestoNeto
    {
        get
        {
            decimal impuestoNeto = 0M;

            foreach (var impuesto in ImpuestoEncomiendas)
            {
                impuesto.Monto = Math.Round(SubTotal * (impuesto.Tarifa ?? 0) / 100, 5);

                impuestoNeto += (impuesto.Monto ?? 0) - (impuesto.MontoExoneracion ?? 0);
            }

            return Math.Round(impuestoNeto, 5);
        }
        set { }
    }

    [StringLength(2)]
    public string? IdImpuesto { get; set; }
    public string? CodigoTarifa { get; set; }

    public virtual ICollection<ImpuestoEncomiendaDTO> ImpuestoEncomiendas { get; set; }

    /// <summary>
    /// Each tax is converted with a cast, so every ImpuestoEncomiendaDTO must convert to
    /// ImpuestoDocumento.
    /// </summary>
    public List<ImpuestoDocumento> ImpuestosDocumento() => ImpuestoEncomiendas.Select(i => (ImpuestoDocumento)i).ToList();

    public void setProductTaxesDetails(string codigo, string codigoTarifa)
    {
        // Replaces the whole tax list with a single tax. A rate code that is not found gives a
        // tariff of 0.
        ImpuestoEncomiendas = new List<ImpuestoEncomiendaDTO>()
        {
            new ImpuestoEncomiendaDTO()
            {
                Codigo = codigo,
                CodigoTarifa = codigoTarifa,
                Tarifa = LocalResources.tarifaImpuestos.GetValueOrDefault(codigoTarifa, 0M)
            }
        };

        CodigoTarifa = codigoTarifa;
    }

    public void setProductPriceWithTaxes(decimal productPrice)
    {
        // Uses the first tax's rate code, and falls back to "01" when there are no taxes.
        var codigoTarifa = ImpuestoEncomiendas.FirstOrDefault()?.CodigoTarifa ?? "01";

        PrecioUnitario = productPrice.getPriceWithNoTaxes(codigoTarifa);
    }

    public void ActualizaUnidadesAlIngresarCajas()
    {
        int cantidad = 1;

        // Units are boxes times units per box. For example, 4 boxes of 12 gives 48. If either
        // value is missing or zero, the quantity is set to 1.
        Cantidad = ((UnidadesPorCaja > 0 && Cajas > 0) ? UnidadesPorCaja * Cajas : cantidad) ?? 1M;
    }

    public void guardarCodigoValido()
    {
        // Keeps the last accepted product code so revierteCodigoInvalido can restore it.
        _codigoValido = CodigoProducto;
    }
    public void revierteCodigoInvalido()
    {
        CodigoProducto = _codigoValido;
    }

    #region Navigation Properties

    public virtual EncomiendaDTO? Encomienda { get; set; }

    public virtual ProductoDTO? Producto { get; set; }

    #endregion Navigation Properties

    /// <summary>
    /// Copies the backing fields directly so the Cantidad setter does not rescale the discount.
    /// Taxes get new instances so the copy can be edited on its own.
    /// </summary>
    public object Clone()
    {
        var copia = new DetalleEncomiendaDTO()
        {
            IdEncomienda = this.IdEncomienda,
            NumeroLinea = this.NumeroLinea,
            _cantidad = this._cantidad,
            UnidadMedida = this.UnidadMedida,
            UnidadMedidaComercial = this.UnidadMedidaComercial,
            Detalle = this.Detalle,
            CodigoProducto = this.CodigoProducto,
            TipoCodigoProducto = this.TipoCodigoProducto,
            Codigo = this.Codigo,
            IdProducto = this.IdProducto,
            _precioUnitario = this._precioUnitario,
            _montoDescuento = this._montoDescuento,
            NaturalezaDescuento = this.NaturalezaDescuento,
            BaseImponible = this.BaseImponible,
            IdImpuesto = this.IdImpuesto,
            CodigoTarifa = this.CodigoTarifa,
            Cajas = this.Cajas,
            UnidadesPorCaja = this.UnidadesPorCaja,
            ImpuestoEncomiendas = ImpuestoEncomiendas.Select(i => new ImpuestoEncomiendaDTO()
            {
                IdEncomienda = i.IdEncomienda,
                NumeroLinea = i.NumeroLinea,
                Codigo = i.Codigo,
                Tarifa = i.Tarifa,
                Monto = i.Monto,
                CodigoTarifa = i.CodigoTarifa,
                MontoExoneracion = i.MontoExoneracion,
                PorcentajeExoneracion = i.PorcentajeExoneracion
            }).ToList(),
            IdTipoTransaccion = this.IdTipoTransaccion,
            NumeroVinoSerie = this.NumeroVinoSerie,
            FormaFarmaceutica = this.FormaFarmaceutica,
            RegistroMedicamento = this.RegistroMedicamento
        };

        return copia;
    }
}
