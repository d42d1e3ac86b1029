using ERP_Frontend.Shared.UI.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Tax line of a quote, with a derived exoneration amount.
    /// </summary>
    public class ImpuestoFacturaProformaDTO : ImpuestoDocumento
    {
        [Key]
        public long IdFacturaProforma { get; set; }
        public decimal? MontoExoneracion
        {
            // Computed as Monto × PorcentajeExoneracion ÷ Tarifa; example: 13 × 13 ÷ 13 gives 13.
            // The setter is empty so binding does not fail, and assigned values are dropped.
            get => Monto is not null && PorcentajeExoneracion is not null ? (Monto * PorcentajeExoneracion) / Tarifa : null;
            set { }
        }
        public virtual TarifaImpuestoDTO? CodigoTarifaNavigation { get; set; }
    }
}
