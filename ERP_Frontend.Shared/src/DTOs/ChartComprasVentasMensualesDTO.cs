using System.Net.WebSockets;

namespace ERP_Frontend.Shared.DTOs
{
    public class ChartComprasVentasMensualesDTO
    {
        public int Facturas { get; set; }

        public int Tiquetes { get; set; }

        public int DocumentosAceptados { get; set; }

        public decimal TotalVentasCRC { get; set; }

        public decimal TotalVentasUSD { get; set; }

        public decimal TotalComprasCRC { get; set; }

        public decimal TotalComprasUSD { get; set; }

        /// <summary>
        /// A plain sum of both fields, e.g. 1000 and 10 give 1010.
        /// </summary>
        public decimal TotalVentas() => TotalVentasCRC + TotalVentasUSD;

        public decimal TotalCompras() => TotalComprasCRC + TotalComprasUSD;

        /// <summary>
        /// True only when both totals are exactly zero. The document counts are not checked.
        /// </summary>
        public bool SinDatos() => TotalVentas() == 0 && TotalCompras() == 0;
    }
}
