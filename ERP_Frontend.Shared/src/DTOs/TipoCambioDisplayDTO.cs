/*
 * Holds exchange rates for display: the Compra and Venta values and whether they are custom.
 */
namespace ERP_Frontend.Shared.DTOs
{
    public class TipoCambioDisplayDTO
    {
        public decimal Compra { get; set; }
        public decimal Venta { get; set; }
        public bool EsPersonalizado { get; set; }
    }
}
