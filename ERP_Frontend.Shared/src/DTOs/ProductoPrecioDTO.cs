using ERP_Frontend.Shared.Attributes;
using ERP_Frontend.Shared.Utilities;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using static ERP_Frontend.Shared.Utilities.ProductExtensions;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Keeps sale price, tax-inclusive price, profit amount, ROI and margin consistent; each
    /// on...Change method recomputes the others from the field the user edited.
    /// </summary>
    public class ProductoPrecioDTO
    {
        [Key]
        public int IdPrecio { get; set; }

        public long IdProducto { get; set; }

        [DisplayName("% Utilidad sobre el costo (ROI)")]
        public decimal UtilidadPorcentaje { get; set; }

        [DisplayName("Precio Venta")]
        [Range(0, 999999999999, ErrorMessage = "El precio debe ser mayor a {1} y menor a {2}")]
        public decimal Precio { get; set; }

        [DisplayName("Tipo de Precio")]
        public short IdTipoPrecio { get; set; }

        [DisplayName("Precio con Impuesto")]
        public decimal PrecioConImpuesto { get; set; }

        [DisplayName("% Margen")]
        public decimal MargenPorcentaje { get; set; }


        [ExcludeFromAuditLog]
        [DisplayName("Monto de Impuestos")]
        public decimal ImpuestosMonto
        {
            // Derived only from the two prices, so it stays consistent with them; e.g. 113.00 with
            // tax and 100.00 without gives 13.00.
            get
            {
                // Impuestos = precio con impuesto - precio sin impuesto
                return Math.Round(PrecioConImpuesto - Precio, 2);
            }
            // Empty setter lets serializers and binders write the property without error; the
            // value is always recomputed.
            set { }
        }

        [DisplayName("Monto de Utilidad")]
        public decimal UtilidadMonto { get; set; }

        [DisplayName("Nombre del Precio")]
        public string? NombrePrecio { get; set; }

        private string _IdTarifaImpuesto;
        [DisplayName("Tarifa de Impuesto")]
        public string IdTarifaImpuesto
        {
            get => _IdTarifaImpuesto;
            // The first assignment counts as loading the stored rate and leaves prices untouched;
            // only later changes reprice the tax-inclusive amount.
            set { if (_IdTarifaImpuesto == value) { idTarifaImpuestoInitialized = true; return; } _IdTarifaImpuesto = value;
                if (!idTarifaImpuestoInitialized) { idTarifaImpuestoInitialized = true; } else {
                // Skipped when Precio is zero so an unpriced item keeps its tax-inclusive price.
                if (Precio > 0) PrecioConImpuesto = getPriceWithTaxes(Precio, IdTarifaImpuesto); } }
        }
        public void setIdTarifaImpuesto(string idTarifaImpuesto)
        {
            IdTarifaImpuesto = idTarifaImpuesto ?? "";
        }

        private decimal _costoReal;
        /// <summary>
        /// Same first-load rule as the tax rate: the first cost set is taken as stored data, and
        /// later cost changes re-derive ROI and the dependent figures.
        /// </summary>
        private decimal CostoReal { get => _costoReal; set { if (_costoReal == value) { costoRealInitialized = true; return; } _costoReal = value;
                if (!costoRealInitialized) { costoRealInitialized = true; } else {
                if (Precio > 0) updateROI(); } } }
        /// <summary>
        /// Null cost is treated as zero.
        /// </summary>
        public void setPrecioCosto(decimal? costoReal)
        {
            CostoReal = costoReal ?? 0;
        }


        public void changeCabysCode()
        {
            PrecioConImpuesto = getPriceWithTaxes(Precio, IdTarifaImpuesto);
        }


        private bool initialized = false;
        private bool idTarifaImpuestoInitialized = false; private bool costoRealInitialized = false;
        /// <summary>
        /// Runs once. A record with a sale price but no tax-inclusive price is fully recomputed
        /// from cost; otherwise stored values are kept and only the profit amount, and a missing
        /// margin, are filled in.
        /// </summary>
        public void initialize()
        {
            if (!initialized && Precio > 0 && PrecioConImpuesto == 0)
            {
                updateROI();

                initialized = true;
            }
            else if (!initialized)
            {
                UtilidadMonto = computeUtilidadMonto();

                if (MargenPorcentaje == 0 && Precio > 0 && CostoReal > 0)
                {
                    MargenPorcentaje = computeMargen();
                }

                initialized = true;
            }
        }


        /// <summary>
        /// Recomputes ROI from cost and the current price, then cascades to amount, price, margin
        /// and tax-inclusive price.
        /// </summary>
        public void updateROI()
        {
            UtilidadPorcentaje = computeROI();
            onUtilidadPorcentajeChange();
        }


        /// <summary>
        /// Order matters: the amount comes from ROI, the price from cost plus amount, and margin
        /// and taxes from that new price.
        /// </summary>
        public void onUtilidadPorcentajeChange()
        {
            UtilidadMonto = computeUtilidadMonto();
            Precio = computePrecioVenta();
            MargenPorcentaje = computeMargen();
            PrecioConImpuesto = getPriceWithTaxes(Precio, IdTarifaImpuesto);
        }

        public void onMargenPorcentajeChange()
        {
            // Caps margin at 100 percent, the highest margin the price formula accepts.
            if (MargenPorcentaje > 100)
            {
                MargenPorcentaje = 100;
            }
            UtilidadMonto = computeUtilidadMontoFromMargen(CostoReal, MargenPorcentaje);
            Precio = computePrecioVenta();
            UtilidadPorcentaje = computeROI();
            PrecioConImpuesto = getPriceWithTaxes(Precio, IdTarifaImpuesto);
        }

        public void onPrecioChange()
        {
            UtilidadPorcentaje = computeROI();
            MargenPorcentaje = computeMargen();
            // Plain difference, so a price below cost yields a negative profit amount.
            UtilidadMonto = Precio - CostoReal;

            PrecioConImpuesto = getPriceWithTaxes(Precio, IdTarifaImpuesto);

        }

        /// <summary>
        /// Works backwards: strips tax to get the net price, then derives ROI, margin and amount
        /// from it.
        /// </summary>
        public void onPrecioConImpuestoChange()
        {
            Precio = ProductExtensions.getPriceWithNoTaxes(PrecioConImpuesto, IdTarifaImpuesto);
            UtilidadPorcentaje = computeROI();
            MargenPorcentaje = computeMargen();
            UtilidadMonto = computeUtilidadMonto();
        }

        public decimal computeROI()
        {
            return ProductExtensions.computeROI(CostoReal, Precio);
        }

        public decimal computeUtilidadMonto()
        {
            return computeUtilidadMonto(CostoReal, UtilidadPorcentaje);
        }

        public decimal computeUtilidadMonto(decimal precioCosto, decimal utilidadPorcentaje)
        {
            return ProductExtensions.computeUtilidadMonto(precioCosto, utilidadPorcentaje);
        }

        public decimal computePrecioVenta()
        {
            // E.g. cost 80 plus profit 20 gives a sale price of 100.
            return CostoReal + UtilidadMonto;
        }

        public decimal computeMargen()
        {
            return ProductExtensions.computeMargen(CostoReal, Precio);
        }

    }
}
