using System;

namespace ERP_Frontend.Shared.DTOs.Hacienda
{
    /// <summary>
    /// Query filters for electronic receipts of one taxpayer, paged with Offset and Limit.
    /// </summary>
    public class ConsultaComprobantesRequestDTO
    {
        public int IdContribuyente { get; set; }
        /// <summary>
        /// Defaults to production, so a caller that leaves Ambiente unset queries the production
        /// environment.
        /// </summary>
        public AmbienteHacienda Ambiente { get; set; } = AmbienteHacienda.Produccion;
        public DateTime? FechaInicio { get; set; }
        public DateTime? FechaFin { get; set; }
        public string EmisorIdentificacion { get; set; }
        public string ReceptorIdentificacion { get; set; }
        /// <summary>
        /// Offset 0 with Limit 50 returns the first 50 rows, and Offset 50 returns the next 50.
        /// </summary>
        public int Offset { get; set; } = 0;
        public int Limit { get; set; } = 50;
    }
}
