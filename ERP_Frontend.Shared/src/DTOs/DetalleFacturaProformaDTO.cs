using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ERP_Frontend.Shared.UI.Interfaces;
using ERP_Frontend.Shared.Utilities;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Proforma invoice line. Unlike the invoice line, quantity is neither rounded nor range-checked.
/// </summary>
public class DetalleFacturaProformaDTO : DetalleDocumento, IDetalleDocumento
{
    public DetalleFacturaProformaDTO()
    {
        DetalleFacturaProformaCodigos = new HashSet<DetalleFacturaProformaCodigoDTO>();
        FacturaProformaDescuentos = new HashSet<FacturaProformaDescuentoDTO>();
        ImpuestoFacturaProformas = new HashSet<ImpuestoFacturaProformaDTO>();
    }

    [Key]
    public long IdFacturaProforma { get; set; }

    [Key]
    public short NumeroLinea { get; set; }
    [StringLength(15)]
    public string? UnidadMedida { get; set; } = null;
    decimal _cantidadAnterior = 1;
    public decimal Cantidad
    {
        get => _cantidadAnterior;
        set
        {
            // Discounts are recomputed from the percentage only for positive values. Zero or
            // negative values are still stored.
            if (value > 0)
            {
                // Called before the quantity is stored, using the new value and the current unit
                // price.
                UpdateDiscountAmmount(value);
            }
            
            _cantidadAnterior = value;
            
        }
    }

    [StringLength(20)]
    public string? UnidadMedidaComercial { get; set; }
    [StringLength(200)]
    public string? Detalle { get; set; }
    [Required(AllowEmptyStrings = false, ErrorMessage = $"Campo requerido")]
    public decimal PrecioUnitario { get; set; }
    [Required(AllowEmptyStrings = false, ErrorMessage = $"Campo requerido")]
    public decimal MontoTotal { get => Math.Round(PrecioUnitario * Cantidad, 5); set { } }
    public decimal SubTotal { get => CalcularSubTotal(MontoTotal, MontoDescuento, Cantidad); set { } }
    public decimal MontoTotalLinea { get => SubTotal + (ImpuestoNeto ?? 0); 
        set { }

    }
    [StringLength(15)]
    public string? PartidaArancelaria { get; set; }
    [StringLength(20)]
    [Required(AllowEmptyStrings = false, ErrorMessage = $"Campo requerido")]
    public string? CodigoProducto { get; set; }
    public string? TipoCodigoProducto { get; set; }

    [StringLength(13)]
    public string? Codigo { get; set; }
    public decimal? ImpuestoNeto { get => CalcularImpuestoNeto(SubTotal, ImpuestoFacturaProformas, Cantidad); set { } }
    public decimal? BaseImponible { get; set; }
    public long? IdProducto { get; set; }
    public decimal? Cajas { get; set; }
    public int? IdPresentacion { get; set; }
    public decimal? CantidadPresentaciones { get; set; }
    public decimal? UnidadesPorPresentacion { get; set; }
    public string? NombrePresentacion { get; set; }


    public decimal? CantidadEntrada {  get; set; }
      
    public decimal? CantidadDevolucion { get; set; }
    public virtual ProductoDTO? IdProductoNavigation { get; set; }
    public virtual MedidaDTO? UnidadMedidaNavigation { get; set; } = null;

    public virtual ICollection<DetalleFacturaProformaCodigoDTO> DetalleFacturaProformaCodigos { get; set; }
    public virtual ICollection<FacturaProformaDescuentoDTO> FacturaProformaDescuentos { get; set; }
    public virtual ICollection<ImpuestoFacturaProformaDTO> ImpuestoFacturaProformas { get; set; }

    public bool validLine
    {
        get
        {
            return !String.IsNullOrEmpty(this.CodigoProducto) && !String.IsNullOrEmpty(UnidadMedida) && this.Cantidad > 0;
        }
    }

    public decimal MontoDescuento
    {
        get
        {
            return FacturaProformaDescuentos?.Sum(x => x.MontoDescuento) ?? 0;
        }
    }
    public void RemoveDiscounts()
    {
        // Unlike the invoice line, this leaves the discount nature text unchanged.
        FacturaProformaDescuentos = new List<FacturaProformaDescuentoDTO> { };
    }
    public void AddDiscount(decimal montoDescuento, decimal porcentaje, string naturalezaDescuento, string idTipoDescuento = "99")
    {
        // Replaces all existing discounts with a single entry.
        FacturaProformaDescuentos = new List<FacturaProformaDescuentoDTO>() {
            new FacturaProformaDescuentoDTO()
            {                
                MontoDescuento = montoDescuento,
                NaturalezaDescuento = naturalezaDescuento,
                IdTipoDescuento = idTipoDescuento,
                Porcentaje = porcentaje
            }
        };
    }
    /// <summary>
    /// Recomputes the discount from the summed percentage over price times the given quantity.
    /// Every entry receives the full amount, so MontoDescuento is multiplied by the number of
    /// entries.
    /// </summary>
    public void UpdateDiscountAmmount(decimal cantidad)
    {
        var porcentaje = this.GetDiscountPercentage();

        var totalLine = PrecioUnitario * cantidad;
        // A percentage of 0 is passed through as well.
        var montoDescuento = porcentaje.CompoundDiscountAmount(totalLine);            
            
        if (FacturaProformaDescuentos.Count > 0)
        {
            FacturaProformaDescuentos.ToList().ForEach(x => { x.MontoDescuento = montoDescuento; });
        }
    }
    public decimal GetDiscountPercentage() => FacturaProformaDescuentos?.Sum(x => x.Porcentaje) ?? 0m;


    public string GetDiscountDescription() => FacturaProformaDescuentos?.FirstOrDefault()?.NaturalezaDescuento ?? "";

    public decimal? precioActualizado { get; set; }
    public decimal? UnidadesPorCaja { get; set; }
    public void ActualizaUnidadesAlIngresarCajas() 
    {
        // Falls back to 1 when boxes or units per box are missing or not positive. The result is
        // mirrored into the entry quantity.
        Cantidad = (UnidadesPorCaja > 0 && Cajas > 0 ? UnidadesPorCaja * Cajas : 1) ?? 1;
        CantidadEntrada = Cantidad;
    }

    public string? rowClass { get; set; }    

    public void setProductPriceWithTaxes(decimal productPrice)
    {
        // Without a tax entry, tariff code "01" is assumed.
        var codigoTarifa = ImpuestoFacturaProformas.FirstOrDefault()?.CodigoTarifa ?? "01";
        PrecioUnitario = productPrice.getPriceWithNoTaxes(codigoTarifa);
    }
    string codigoValido = string.Empty;
    public void guardarCodigoValido()
    {
        codigoValido = CodigoProducto;
    }
    public void revierteCodigoInvalido()
    {
        CodigoProducto = codigoValido;
    }        
    public void setProductTaxesDetails(string Codigo, string CodigoTarifa)
    {
        ImpuestoFacturaProformas = new List<ImpuestoFacturaProformaDTO>
            {
                new ImpuestoFacturaProformaDTO
                {
                    Codigo = Codigo,
                    CodigoTarifa = CodigoTarifa,
                    Tarifa = LocalResources.tarifaImpuestos[CodigoTarifa]
                }
            };
    }
    public List<ImpuestoDocumento> ImpuestosDocumento() => ImpuestoFacturaProformas.Select(f => (ImpuestoDocumento)f).ToList();

    public void onCantidadEntradaChange()
    {
        // Net quantity is entry minus returns, with missing values taken as 0. A result of zero or
        // less is stored without recomputing discounts.
        Cantidad =(CantidadEntrada??0) - (CantidadDevolucion??0);
    }
    /// <summary>
    /// Highlights the row when returns exceed the entry quantity. If either value is null, the
    /// comparison is false and no class is applied.
    /// </summary>
    public string? DevolucionClass =>CantidadDevolucion>CantidadEntrada? "bg-danger text-white":string.Empty;
}
