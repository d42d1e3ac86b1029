namespace ERP_Frontend.Shared.DTOs.Reportes
{
    /// <summary>
    /// Simplified balance sheet: assets are only receivables and inventory, liabilities only
    /// payables.
    /// </summary>
    public class BalanceGeneralDTO
    {
        public DateTime FechaCorte { get; set; }

        // ACTIVOS
        public decimal CuentasPorCobrar { get; set; }
        public decimal Inventario { get; set; }
        /// <summary>
        /// Example: 500 receivable plus 300 inventory gives 800 in assets.
        /// </summary>
        public decimal TotalActivos => CuentasPorCobrar + Inventario;

        // PASIVOS
        public decimal CuentasPorPagar { get; set; }
        public decimal TotalPasivos => CuentasPorPagar;

        // PATRIMONIO
        public decimal Patrimonio => TotalActivos - TotalPasivos;

        /// <summary>
        /// Patrimonio is derived as assets minus liabilities, so this total always equals
        /// TotalActivos.
        /// </summary>
        public decimal TotalPasivosYPatrimonio => TotalPasivos + Patrimonio;
    }
}
