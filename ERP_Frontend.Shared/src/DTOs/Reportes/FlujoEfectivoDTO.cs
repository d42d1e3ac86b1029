namespace ERP_Frontend.Shared.DTOs.Reportes
{
    /// <summary>
    /// Operating cash flow for the period, built only from cash receipts and payments.
    /// </summary>
    public class FlujoEfectivoDTO
    {
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }

        public decimal VentasContado { get; set; }
        public decimal CobrosClientesCxC { get; set; }
        public decimal PagosProveedores { get; set; }
        public decimal GastosPagados { get; set; }
        public decimal DevolucionesEfectivoClientes { get; set; }

        /// <summary>
        /// Only cash sales and receivables collected count as inflows; credit sales not yet
        /// collected are excluded.
        /// </summary>
        public decimal TotalIngresosOperativos => VentasContado + CobrosClientesCxC;
        public decimal TotalEgresosOperativos => PagosProveedores + GastosPagados + DevolucionesEfectivoClientes;
        /// <summary>
        /// Negative when outflows exceed inflows; e.g. 800 in minus 950 out gives -150.
        /// </summary>
        public decimal FlujoNetoOperacion => TotalIngresosOperativos - TotalEgresosOperativos;
    }
}
