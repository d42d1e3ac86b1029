namespace ERP_Frontend.Shared.DTOs.Reportes
{
    /// <summary>
    /// Income statement for the FechaInicio to FechaFin range, from net revenue down to operating
    /// profit.
    /// </summary>
    public class EstadoResultadosDTO
    {
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }

        // INGRESOS
        public decimal VentasMercancias { get; set; }
        public decimal VentasServicios { get; set; }
        public decimal Descuentos { get; set; }
        public decimal NotasCredito { get; set; }
        public decimal NotasDebito { get; set; }

        public decimal VentasBrutas => VentasMercancias + VentasServicios;
        /// <summary>
        /// Credit notes reduce revenue and debit notes add to it; e.g. 1000 gross, 50 discount, 30
        /// credit, 10 debit gives 930.
        /// </summary>
        public decimal IngresosNetos => VentasBrutas - Descuentos - NotasCredito + NotasDebito;

        // COSTO DE VENTAS
        public decimal CostoVentas { get; set; }

        // UTILIDAD BRUTA
        public decimal UtilidadBruta => IngresosNetos - CostoVentas;

        // GASTOS OPERATIVOS
        public decimal GastosServiciosComprados { get; set; }
        public List<GastoPorCentroCostoDTO> GastosNoFacturados { get; set; } = new();
        /// <summary>
        /// Sums the expenses per cost centre; an empty list gives 0.
        /// </summary>
        public decimal TotalGastosNoFacturados => GastosNoFacturados.Sum(g => g.Monto);
        public decimal TotalGastosOperativos => GastosServiciosComprados + TotalGastosNoFacturados;

        // UTILIDAD OPERATIVA
        public decimal UtilidadOperativa => UtilidadBruta - TotalGastosOperativos;
    }

    /// <summary>
    /// Unbilled expense total for one cost centre.
    /// </summary>
    public class GastoPorCentroCostoDTO
    {
        public int IdCentroCosto { get; set; }
        public string Nombre { get; set; } = string.Empty;
        public decimal Monto { get; set; }
    }
}
