using ERP_Frontend.Shared.Models;
using System;
using System.Collections.Generic;

namespace ERP_Frontend.Shared.DTOs
{
    public class ConciliacionFacturasRequestDTO
    {
        public int IdContribuyente { get; set; }
        public int Mes { get; set; }
        public int Anio { get; set; }
    }

    /// <summary>
    /// Summary counts plus the per-invoice rows for one month's reconciliation; both collections
    /// start non-null so an empty result serializes as zeros and an empty list.
    /// </summary>
    public class ConciliacionFacturasResponseDTO
    {
        public ResumenConciliacionDTO Resumen { get; set; } = new();
        public List<FacturaConciliadaDTO> Facturas { get; set; } = new();
    }

    public partial class ResumenConciliacionDTO
    {
        public int TotalMatchPerfecto { get; set; }
        public int TotalMatchParcial { get; set; }
        public int TotalDiferenciaTotal { get; set; }
        public int TotalSoloEnCompra { get; set; }
        public int TotalSoloEnAceptada { get; set; }
    }

    public class FacturaConciliadaDTO
    {
        public EstadoConciliacion Estado { get; set; }

        /// <summary>
        /// Either id may be null, since an invoice can exist only on the purchase side or only on
        /// the accepted side.
        /// </summary>
        public long? IdFacturaCompra { get; set; }
        public long? IdFacturaAceptada { get; set; }

        public string NumeroConsecutivoCompra { get; set; } = string.Empty;
        public string NumeroConsecutivoAceptada { get; set; } = string.Empty;

        public DateTime? FechaEmisionCompra { get; set; }
        public DateTime? FechaEmisionAceptada { get; set; }

        /// <summary>
        /// Totals and Diferencia stay null when one side of the pair is absent.
        /// </summary>
        public decimal? TotalCompra { get; set; }
        public decimal? TotalAceptada { get; set; }
        public decimal? Diferencia { get; set; }

        public string Observaciones { get; set; } = string.Empty;
    }
}
