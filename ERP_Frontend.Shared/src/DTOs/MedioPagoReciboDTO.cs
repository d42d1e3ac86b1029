using System.ComponentModel.DataAnnotations;
using ERP_Frontend.Shared.UI.Interfaces;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Payment line of a receipt, keyed by the receipt together with the payment code.
    /// </summary>
    public class MedioPagoReciboDTO : IMedioPago
    {
        [Key]
        public int IdRecibo { get; set; }
        
        /// <summary>
        /// Código del medio de pago (01=Efectivo, 02=Tarjeta, 99=Otros)
        /// </summary>
        [Key]
        [Required]
        [StringLength(2)]
        public string IdMedioPago { get; set; } = null!;
        
        public decimal? Monto { get; set; }
        
        [StringLength(50)]
        public string? Documento { get; set; }
        
        [Range(0, double.PositiveInfinity)]
        public decimal? PagaCon
        {
            get => _pagaCon;
            set => _pagaCon = value.GetValueOrDefault();
        }
        
        public decimal? Vuelto
        {
            // Change counts only PagaCon, not dollars. Returns 0 when nothing has been paid, and
            // the result is negative when PagaCon is below Monto.
            get => Monto is null ? null : PagaCon > 0 ? PagaCon.GetValueOrDefault() - Monto.GetValueOrDefault() : 0;
            set { }
        }

        [StringLength(50)]
        public string? Banco { get; set; }
        
        private decimal _pagaCon = 0;

        /// <summary>
        /// Valida si el medio de pago seleccionado es efectivo
        /// </summary>
        /// <returns>true si el medio de pago es efectivo, false de lo contrario</returns>
        public bool EfectivoSeleccionado()
        {
            return IdMedioPago == "01";
        }
    }
}
