using ERP_Frontend.Shared.UI.Interfaces;
using ERP_Frontend.Shared.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Purchase invoice line. The discount can be entered as an amount or a percentage, and each is
/// kept in step with the other.
/// </summary>
public class DetalleFacturaCompraDTO : DetalleDocumento, IDetalleDocumento
{
    public long IdFacturaCompra { get; set; }

    public short NumeroLinea { get; set; }

    [StringLength(20)]
    public string? Codigo { get; set; }


    private decimal _cantidad;
    [Range(0, Double.PositiveInfinity, ErrorMessage = "El campo Unidades debe ser un número mayor a 0")]
    public decimal Cantidad
    {
        get
        {
            try
            {
                // Drops trailing zeros through a string round trip, so 32.000 reads back as 32. If
                // parsing fails, the raw value is returned.
                return decimal.Parse(_cantidad == Math.Floor(_cantidad)
                           ? _cantidad.ToString("F0") // Muestra como entero "32"
                           : _cantidad.ToString("F3").TrimEnd('0') // Muestra sin ceros extra "32.436"
                      );
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

            return _cantidad;
        }
        set
        {
            _cantidad = value;
            // A percentage discount is recalculated at the new quantity. A discount entered only
            // as an amount keeps its value.
            actualizaMontoDescuento();
        }
    }

    [StringLength(15)]
    public string? UnidadMedida { get; set; }

    [StringLength(20)]
    public string? UnidadMedidaComercial { get; set; }

    [StringLength(200)]
    public string? Detalle { get; set; }

    private decimal _precioUnitario;
    public decimal PrecioUnitario
    {
        get
        {
            return _precioUnitario;
        }
        set
        {
            _precioUnitario = value;
            actualizaMontoDescuento();
        }
    }
    public decimal MontoTotal
    {
        get => PrecioUnitario * Cantidad;
        set { }
    }


    private decimal? _montoDescuento;

    public decimal? MontoDescuento 
    { 
        get => _montoDescuento;
        set
        {
            _montoDescuento = value ?? 0;
            // Writes the backing field directly so the percentage setter does not recompute the
            // amount. For example, 20 on a total of 200 gives 10%.
            _porcentajeDescuento = (_montoDescuento > 0 && MontoTotal > 0) ? ((_montoDescuento ?? 0) / MontoTotal) * 100M : 0M;
        }
    }

    [JsonIgnore]
    public decimal MontoDescuentoUnitario {
        get
        {
            return MontoDescuento>0 && Cantidad>0 ? (decimal)MontoDescuento / Cantidad : 0;
        }
        set { }
    }
    [StringLength(80)]
    public string? NaturalezaDescuento { get; set; }

    public decimal SubTotal
    {
        // A bonus line costs nothing, so its subtotal is 0 whatever the price.
        get => (EsBonificacion ? 0 : (MontoTotal - (MontoDescuento ?? 0)));
        set { }
    }

    public decimal? PrecioAnterior { get; set; }
    public decimal MontoTotalLinea
    {
        get => SubTotal + (ImpuestoNeto ?? 0);
        set { }
    }

    [StringLength(15)]
    public string PartidaArancelaria { get; set; }

    private decimal? _impuestoNeto;

    public decimal? ImpuestoNeto
    {
        get
        {
            // Without a tax-rate id, the last value assigned is returned instead of a computed
            // one.
            if (!string.IsNullOrEmpty(IdTarifaImpuesto))
            {
                // A bonus line that is not taxed carries no tax.
                if (EsBonificacion == true && CobraImpuesto == false)
                {
                    return 0;
                }

                decimal impuestoNeto = 0;
                decimal montoImpuestoNoIVA = 0;
                List<ImpuestoFacturaCompraDTO> listaImpuesto = ImpuestoFacturaCompras.ToList();
                // A bonus line is taxed on its full amount, because its SubTotal is 0.
                var montoBase = EsBonificacion == true ? MontoTotal : SubTotal;

                foreach (var impuesto in listaImpuesto.Where(x => !CodigosIVA.Contains(x.Codigo)))
                {
                    // Fixed-amount taxes keep their stored Monto, and only rate-based taxes are
                    // recalculated.
                    if (!impuesto.MontoFijo)
                        impuesto.Monto = Math.Round(montoBase * (impuesto.Tarifa ?? 0) / 100, 5);

                    montoImpuestoNoIVA += impuesto.Monto ?? 0;
                    impuestoNeto += (impuesto.Monto ?? 0) - (impuesto.MontoExoneracion ?? 0);
                }

                // IVA is charged on the base plus the other taxes. For example, base 100 plus a
                // 10% tax gives 110, and 13% IVA on that is 14.3.
                var nuevaBase = montoBase + montoImpuestoNoIVA;

                foreach (var impuesto in listaImpuesto.Where(x => CodigosIVA.Contains(x.Codigo)))
                {
                    if (!impuesto.MontoFijo)
                        impuesto.Monto = Math.Round(nuevaBase * (impuesto.Tarifa ?? 0) / 100, 5);

                    impuestoNeto += (impuesto.Monto ?? 0) - (impuesto.MontoExoneracion ?? 0);
                }

                return Math.Round(impuestoNeto, 5);
            }
            else
            {
                return _impuestoNeto;
            }
        }
        set => _impuestoNeto = value;
    }

    public decimal? BaseImponible { get; set; }

    [JsonIgnore]
    public virtual FacturaCompraDTO IdFacturaCompraNavigation { get; set; } = null!;

    public decimal Existencias { get; set; }

    public decimal? NuevoPrecioVenta 
    { 
        get => _nuevoPrecioVenta;
        set => _nuevoPrecioVenta = value ?? 0;
    }

    public decimal _nuevoPrecioVenta;

    private decimal _porcentajeDescuento;

    [Range(0, 100, ErrorMessage = "El porcentaje debe ser entre 1 y 100")]
    public decimal PorcentajeDescuento
    {
        get => _porcentajeDescuento;
        set
        {
            // Only a change triggers recalculation, so setting the same value keeps a discount
            // that was entered as an amount.
            if (_porcentajeDescuento != value)
            {
                _porcentajeDescuento = value;
                actualizaPorcentajeDescuento();
            }
        }
    }
    public bool validLine => (!string.IsNullOrEmpty(Codigo) &&
                              !string.IsNullOrEmpty(UnidadMedida) &&
                              Cantidad != 0);

    public long IdProducto { get; set; }
    public decimal? Cajas { get; set; }

    [StringLength(14)]
    public string? CodigoJalvofen { get; set; }

    private string _IdTarifaImpuesto;
    public string IdTarifaImpuesto
    {
        get => _IdTarifaImpuesto;
        set
        {
            _IdTarifaImpuesto = value;
            if (!string.IsNullOrEmpty(_IdTarifaImpuesto))
            {
                decimal porcentajeImpuesto = 0M;
                // A rate code that is not found leaves the percentage at 0.
                LocalResources.tarifaImpuestos.TryGetValue(_IdTarifaImpuesto, out porcentajeImpuesto);

                PorcentajeImpuesto = porcentajeImpuesto;
            }
            else
            {
                PorcentajeImpuesto = 0;
            }
        }
    }
    private void actualizaMontoDescuento()
    {
        if(PorcentajeDescuento > 0)
        {
            // Unlike the setter's path, a zero percentage leaves the existing amount untouched.
            _montoDescuento = (MontoTotal * PorcentajeDescuento / 100);
        } 
    }

    private void actualizaPorcentajeDescuento()
    {
        if (PorcentajeDescuento > 0)
        {
            _montoDescuento = (MontoTotal * PorcentajeDescuento / 100);
        }
        else
        {
            _montoDescuento = 0M;
        }
    }

    public decimal? PrecioVentaAnterior { get => _precioVentaAnterior; set => _precioVentaAnterior = value ?? 0; }

    public decimal _precioVentaAnterior;

    public decimal? PrecioCostoAnterior { get; set; }
    public decimal? PrecioListaAnterior { get; set; }
    [JsonIgnore]
    public ProductoPrecioDTO? ProductoPrecio { get; set; }

    [JsonIgnore]
    public decimal PorcentajeImpuesto { get; set; }

    public decimal PorcentajeUtilidad { get; set; }
    public decimal? MargenPorcentaje { get; set; }
    public decimal? UnidadesPorCaja { get; set; }

    public void ActualizaUnidadesAlIngresarCajas()
    {
        int cantidad = 1;

        // Units are boxes times units per box. A missing or zero value gives 1.
        Cantidad = ((UnidadesPorCaja > 0 && Cajas > 0) ? UnidadesPorCaja * Cajas : cantidad) ?? 1M;
    }

    #region IDetalleDocumento

    public string GetDiscountDescription() => string.Empty;

    public decimal GetDiscountPercentage() => PorcentajeDescuento;

    public void AddDiscount(decimal amount, decimal porcentaje, string reason, string idTipoDescuento)
    {
    }

    public void AddDiscount(decimal amount, string reason, string idTipoDescuento = "99")
    {
    }

    public void RemoveDiscounts()
    {
    }

    public List<ImpuestoDocumento> ImpuestosDocumento() => 
        ImpuestoFacturaCompras
        .Select(f => (ImpuestoDocumento)f)  // Conversión implícita
        .ToList();

    public void guardarCodigoValido(){ }
    public void revierteCodigoInvalido() { }
    public void setProductPriceWithTaxes(decimal productPrice) { }
    public void setProductTaxesDetails(string Codigo, string CodigoTarifa) { }


    /// <summary>
    /// IdProducto cannot be null here, so a null from the interface is stored as 0.
    /// </summary>
    long? IDetalleDocumento.IdProducto { get => IdProducto; set => IdProducto = value ?? 0; }
    public string CodigoProducto { get => Codigo; set => Codigo = value; }
    public string TipoCodigoProducto { get; set; }
    public string rowClass { get
        {
            if(EsBonificacion)
                return "table-success";
            else return _rowClass;
        } set => _rowClass = value; }
    public bool EsBonificacion { get; set; }
    public bool CobraImpuesto { get; set; }
    public bool ActivarProducto { get; set; }
    decimal IDetalleDocumento.MontoDescuento => MontoDescuento ?? 0;

    public ICollection<ImpuestoFacturaCompraDTO> ImpuestoFacturaCompras { get; set; }
    public string titleBtn()
    {
        if (PrecioVentaAnterior == NuevoPrecioVenta)
            return "Calcula precio de venta en base al precio de costo actual y % utilidad anterior";
        else
            return "Mantiene el precio de venta anterior";
    }

    #endregion IDetalleDocumento

    public virtual ProductoDTO? IdProductoNavigation { get; set; }

    private string? _rowClass;

    /// <summary>
    /// Codes taxed last, on a base that already includes the other taxes. The comparison is
    /// ordinal, so matches are exact.
    /// </summary>
    private static readonly HashSet<string> CodigosIVA = new(StringComparer.Ordinal)
    {
        "01", "07", "08", "99"
    };
}
