/*
 * One inventory adjustment line, plus the values a form shows for it. The line total, and the
 * total tax when none is stored, come from AdjustmentCalculations. Code and name fall back to the
 * loaded product. Stock after the adjustment and the counted-versus-recorded gap are computed on
 * read. Empty setters accept incoming values and drop them, and JsonIgnore keeps the product and
 * display-only values out of Newtonsoft.Json output.
 */
using ERP_Frontend.Shared.Calculations;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class AjusteDetalleDTO
    {
        private decimal _totalImpuesto = 0;

        public int IdAjuste { get; set; }
        public int IdDetalle { get; set; }
        public int IdTipoAjuste { get; set; } // 0: Salida, 1: Entrada
        [Required]
        public long IdProducto { get; set; }
        [Required]
        public decimal Unidades { get; set; }
        public decimal Costo { get; set; }
        public decimal TotalImpuesto
        {
            get
            {
                // A stored value above zero wins. Zero or a negative value falls back to the value
                // computed from Unidades and ImpuestoUnitario, so setting 0 cannot force a zero
                // total.
                return _totalImpuesto > 0 ? _totalImpuesto : AdjustmentCalculations.TotalImpuesto(Unidades, ImpuestoUnitario);
            }
            set
            {
                _totalImpuesto = value;
            }
        }

        // Propiedades de navegación
        [JsonIgnore]
        public ProductoDTO? IdProductoNavigation { get; set; } 
        public string CodigoProducto
        {
            // A code that was set wins; otherwise the product's Codigo is used, else an empty
            // string. NombreProducto does the same with Detalle.
            get { return !string.IsNullOrEmpty(_codigoProducto) ? _codigoProducto : IdProductoNavigation?.Codigo ?? ""; }
            set {_codigoProducto= value; }
        }
        public string NombreProducto
        {
            get { return !string.IsNullOrEmpty(_nombreProducto) ? _nombreProducto : IdProductoNavigation?.Detalle ?? ""; }
            set {_nombreProducto = value; }
        }

        // Campos calculados
        public decimal MontoTotalLinea
        {
            get { return AdjustmentCalculations.MontoTotalLinea(Unidades, Costo); }
            set { }
        }
        public bool validLine
        {
            get
            {
                // True only when the product id is positive and the product has been loaded.
                return IdProducto > 0 && IdProductoNavigation != null;
            }
            set { }
        }
        public decimal ImpuestoUnitario { get; set; }
        public decimal? ExistenciaActual { get; set; }
        public decimal? ExistenciaFisica { get; set; }
        private string _codigoProducto;
        private string _nombreProducto;
        // Propiedades calculadas
        [JsonIgnore]
        public string NombreTipoAjuste
        {
            get { return IdTipoAjuste == TipoAjusteConstantes.Entrada ? "Entrada" : "Salida"; }
        }

        [JsonIgnore]
        public decimal ExistenciaConAjuste
        {
            // Type 1 adds units and any other type subtracts them; a missing stock counts as 0.
            // Example: stock 10, 3 units, type 0 gives 7.
            get { return ExistenciaActual.GetValueOrDefault() + (IdTipoAjuste == TipoAjusteConstantes.Entrada ? Unidades : -Unidades); }
            set { }
        }

        // ⭐ PROPIEDADES CALCULADAS PARA DIFERENCIAS
        [JsonIgnore]
        public decimal Diferencia
        {
            // Counted minus recorded stock, or 0 when nothing was counted: 8 counted against 10
            // recorded gives -2.
            get => ExistenciaFisica.HasValue ?
                   ExistenciaFisica.Value - ExistenciaActual.GetValueOrDefault() :
                   0;
        }

        [JsonIgnore]
        public decimal ValorDiferencia
        {
            // Uses the absolute gap, so -2 at cost 5 gives 10.
            get => Math.Abs(Diferencia) * Costo;
        }

        [JsonIgnore]
        public bool TieneDiferencia
        {
            get => ExistenciaFisica.HasValue && Diferencia != 0;
        }
    }
}
