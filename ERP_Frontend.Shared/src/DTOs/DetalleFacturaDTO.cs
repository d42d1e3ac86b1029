using ERP_Frontend.Shared.UI.Interfaces;
using ERP_Frontend.Shared.Utilities;
using System.ComponentModel.DataAnnotations;
namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Invoice line item. Totals, discount and tax are computed from quantity, unit price and the
/// discount and tax collections, so their setters ignore assigned values.
/// </summary>
public class DetalleFacturaDTO : DetalleDocumento, IDetalleDocumento, ICloneable
{
    public DetalleFacturaDTO()
    {
        ImpuestoFacturas = new HashSet<ImpuestoFacturaDTO>();
        FacturaDescuentos = new HashSet<FacturaDescuentoDTO>();
    }

    [Key]
    public long IdFactura { get; set; }

    [Key]
    public short NumeroLinea { get; set; }
    [StringLength(15)]
    public string? UnidadMedida { get; set; } = null;
    /// <summary>
    /// Holds the last accepted quantity. It starts at 1, so a fresh line never divides by zero when
    /// rescaling discounts.
    /// </summary>
    decimal _cantidadAnterior = 1;
    public decimal Cantidad
    {
        get
        {
            // Rounds to 3 decimals and drops the fraction when it is whole, e.g. 2.0004 reads as 2
            // and 2.5 stays 2.5.
            decimal roundedValue = Math.Round(_cantidadAnterior, 3);
            return roundedValue % 1 == 0 ?  Math.Round(roundedValue) : roundedValue;

        }
        set
        {
            // Zero, negative or above-limit values are ignored silently, and the previous quantity
            // is kept.
            if (value > 0 && value <= _maxQuantity)
            {                
                // Scales every discount to the new quantity before the old quantity is
                // overwritten, because the per-unit amount is derived from the old one. Example: a
                // discount of 10 at quantity 2 becomes 25 at quantity 5.
                if(MontoDescuento > 0)
                {
                    decimal montoDescuentoUnitario = MontoDescuento / _cantidadAnterior;
                    // The scaled total is shared among the discount entries in proportion to their
                    // current amounts.
                    UpdateDiscountAmmount( montoDescuentoUnitario*value);                
                }
                _cantidadAnterior = value;
            }

        }
    }

    [StringLength(20)]
    public string? UnidadMedidaComercial { get; set; }
    [StringLength(200)]
    public string? Detalle { get; set; }
    decimal _precioUnitario = 0;
    [Required(AllowEmptyStrings = false, ErrorMessage = $"Campo requerido")]
    public decimal PrecioUnitario
    {
        get
        {
            return _precioUnitario;
        }
        set
        {
            _precioUnitario = value;
        }
    }
    /// <summary>
    /// The setter discards the value, so deserialized or cloned values never override the computed
    /// amount.
    /// </summary>
    [Required(AllowEmptyStrings = false, ErrorMessage = $"Campo requerido")]
    public decimal MontoTotal { 
        get => 
            Math.Round(PrecioUnitario * Cantidad, 5);
            set { }
    }
    /// <summary>
    /// Null collection gives 0. The value is the sum of all discount entries.
    /// </summary>
    public decimal MontoDescuento { get
                               => FacturaDescuentos?.Sum(x => x.MontoDescuento) ?? 0;           

                                    }
    [StringLength(80)]
    public string? NaturalezaDescuento { get; set; }
    public decimal SubTotal { get => CalcularSubTotal(MontoTotal, MontoDescuento, Cantidad); set { } }
    public decimal MontoTotalLinea { get => SubTotal + (ImpuestoNeto ?? 0); 
        set { }

    }
    [StringLength(15)]
    public string? PartidaArancelaria { get; set; }
    [StringLength(20, ErrorMessage = $"El código no puede ser de mas de 20 dígitos.")]
    [Required(AllowEmptyStrings = false, ErrorMessage = $"Campo requerido")]
    public string? CodigoProducto { get; set; }
    public string? TipoCodigoProducto { get; set; }
    [StringLength(13)]
    [Required(AllowEmptyStrings = false, ErrorMessage = $"Campo requerido")]
    public string Codigo { get; set; }
    /// <summary>
    /// Depends on SubTotal, which depends on MontoDescuento. Changing discounts changes the tax.
    /// </summary>
    public decimal? ImpuestoNeto { get => CalcularImpuestoNeto(SubTotal, ImpuestoFacturas, Cantidad); set { } }
    public decimal? BaseImponible { get; set; }



    public decimal? Cajas { get; set; }
    public int? IdPresentacion { get; set; }
    public decimal? CantidadPresentaciones { get; set; }
    public decimal? UnidadesPorPresentacion { get; set; }
    public string? NombrePresentacion { get; set; }    
    public virtual ICollection<ImpuestoFacturaDTO> ImpuestoFacturas { get; set; }
    public virtual ICollection<FacturaDescuentoDTO> FacturaDescuentos { get; set; }
    public virtual ICollection<DetalleFacturaCodigoDTO> DetalleFacturaCodigos { get; set; }
    public bool validLine
    {
        get
        {
            return !String.IsNullOrEmpty(UnidadMedida) && this.Cantidad > 0;
        }
    }
    /// <summary>
    /// Shallow copy. The tax, discount, code and assortment collections are shared with the
    /// original, so editing a clone's discount entries also changes the source line.
    /// </summary>
    public object Clone()
    {
        return new DetalleFacturaDTO
        {
            IdFactura = this.IdFactura,
            NumeroLinea = this.NumeroLinea,
            Cantidad = this.Cantidad,
            UnidadMedida = this.UnidadMedida,
            UnidadMedidaComercial = this.UnidadMedidaComercial,
            Detalle = this.Detalle,
            PrecioUnitario = this.PrecioUnitario,
            NaturalezaDescuento = this.NaturalezaDescuento,
            SubTotal = this.SubTotal,
            MontoTotalLinea = this.MontoTotalLinea,
            PartidaArancelaria = this.PartidaArancelaria,
            Codigo = this.Codigo,
            CodigoProducto = this.CodigoProducto,
            ImpuestoNeto = this.ImpuestoNeto,
            BaseImponible = this.BaseImponible,
            ImpuestoFacturas = this.ImpuestoFacturas,
            FacturaDescuentos = this.FacturaDescuentos,
            IdProducto = this.IdProducto,
            Cajas = this.Cajas,
            IdTipoTransaccion = this.IdTipoTransaccion,
            NumeroVinoSerie = this.NumeroVinoSerie,          
            DetalleSurtidos = this.DetalleSurtidos,
            IdTipoIvacobradoFabrica = this.IdTipoIvacobradoFabrica,
            ImpuestoAsumidoEmisorFabrica = this.ImpuestoAsumidoEmisorFabrica,
            FormaFarmaceutica = this.FormaFarmaceutica,
            RegistroMedicamento = this.RegistroMedicamento,
            TipoCodigoProducto = this.TipoCodigoProducto,
            DetalleFacturaCodigos = this.DetalleFacturaCodigos,
            UnidadesPorCaja = this.UnidadesPorCaja,
            EsSurtido = this.EsSurtido,
            ComponentesPaqueteCache = this.ComponentesPaqueteCache,
            PrecioConImpuestosPaqueteCache = this.PrecioConImpuestosPaqueteCache
            ,
            PorcentajeDescuentoSurtidoUI = this.PorcentajeDescuentoSurtidoUI,
            CostoRealUnitario = this.CostoRealUnitario,
            IdPresentacion = this.IdPresentacion,
            CantidadPresentaciones = this.CantidadPresentaciones,
            UnidadesPorPresentacion = this.UnidadesPorPresentacion,
            NombrePresentacion = this.NombrePresentacion,
            ExistenciaDisponible = this.ExistenciaDisponible,
            PermiteExistenciaNegativaValidacion = this.PermiteExistenciaNegativaValidacion,
            IdTipoProductoValidacion = this.IdTipoProductoValidacion
        };

    }
    /// <summary>
    /// Upper bound checked by the Cantidad setter. A lower max does not clamp the current quantity.
    /// </summary>
    decimal _maxQuantity = 999999999999;
    public void SetMaxQuantity(decimal max) => _maxQuantity = max;
    /// <summary>
    /// Replaces the collection rather than clearing it, so a clone sharing the old collection keeps
    /// its discounts.
    /// </summary>
    public void RemoveDiscounts()
    {
        FacturaDescuentos = new List<FacturaDescuentoDTO>{};
        NaturalezaDescuento = "";
    }
    public void AddDiscount(decimal montoDescuento, decimal porcentaje, string naturalezaDescuento, string idTipoDescuento = "99")
    {
        // Replaces all existing discounts with a single entry.
        FacturaDescuentos = new List<FacturaDescuentoDTO>() {
            new FacturaDescuentoDTO()
            {                
                MontoDescuento = montoDescuento,
                NaturalezaDescuento = naturalezaDescuento,
                IdTipoDescuento = idTipoDescuento,
                Porcentaje = porcentaje
            }
        };
    }
    void UpdateDiscountAmmount(decimal montoDescuento)
    {
        if (FacturaDescuentos.Count > 0)
        {
            // Shares the amount among entries in proportion to their current amounts.
            decimal total = MontoDescuento;
            FacturaDescuentos.ToList().ForEach(x => { x.MontoDescuento = total != 0 ? x.MontoDescuento * montoDescuento / total : montoDescuento;});            
        }
    }
    public decimal GetDiscountPercentage() => FacturaDescuentos?.Sum(x => x.Porcentaje) ?? 0m;


    public string GetDiscountDescription() => FacturaDescuentos?.FirstOrDefault()?.NaturalezaDescuento ?? "";
    public long? IdProducto { get; set; }

    public decimal? CostoRealUnitario { get; set; }
    public bool precioConCambios => precioActualizado > 0 && PrecioUnitario != precioActualizado;
    public decimal? precioActualizado { get; set; }
    public void guardarCodigoValido()
    {
        codigoValido = CodigoProducto;
    }
    public void revierteCodigoInvalido()
    {
        CodigoProducto = codigoValido;
    }
    string codigoValido = String.Empty;
    public string? rowClass { get; set; }

    public void setProductPriceWithTaxes(decimal productPrice)
    {
        // Without a tax entry, tariff code "01" is assumed.
        var codigoTarifa = ImpuestoFacturas.FirstOrDefault()?.CodigoTarifa ?? "01";
        PrecioUnitario = productPrice.getPriceWithNoTaxes(codigoTarifa);
    }
    public decimal? UnidadesPorCaja { get; set; }
    /// <summary>
    /// The quantity becomes units per box times boxes. If either is missing or not positive, it
    /// becomes 1.
    /// </summary>
    public void ActualizaUnidadesAlIngresarCajas() => Cantidad = (UnidadesPorCaja > 0 && Cajas > 0 ? UnidadesPorCaja * Cajas : 1) ?? 1;
    public void setProductTaxesDetails(string Codigo, string CodigoTarifa)
    {
        ImpuestoFacturas = new List<ImpuestoFacturaDTO>
            {
                new ImpuestoFacturaDTO
                {
                    Codigo = Codigo,                    
                    CodigoTarifa = CodigoTarifa,
                    Tarifa = LocalResources.tarifaImpuestos[CodigoTarifa]
                }
            };
    }
    public List<ImpuestoDocumento> ImpuestosDocumento()=> ImpuestoFacturas.Select(f=>(ImpuestoDocumento)f).ToList();
}
