namespace ERP_Frontend.Shared.DTOs.Solvavio
{
    /// <summary>
    /// Estadísticas agregadas para el dashboard de admin Solvavio.
    /// </summary>
    public class SolvavioDashboardStatsDTO
    {
        /// <summary>Cantidad de items en cola activa (Status = 'pending')</summary>
        public int PendingActivas { get; set; }

        /// <summary>Cantidad de items completados que fallaron hoy (CompletedAt >= hoy)</summary>
        public int FailedHoy { get; set; }

        /// <summary>Cantidad total de items en los últimos 7 días</summary>
        public int Last7DaysTotal { get; set; }

        /// <summary>Cantidad de items exitosos en los últimos 7 días</summary>
        public int Last7DaysSuccess { get; set; }

        /// <summary>Cantidad de items fallidos en los últimos 7 días</summary>
        public int Last7DaysFailed { get; set; }

        /// <summary>Antigüedad del item pending más viejo (en minutos). Null si no hay.</summary>
        public double? OldestPendingAgeMinutes { get; set; }

        /// <summary>Tasa de éxito últimos 7 días (0.0 a 1.0). Null si no hay datos.</summary>
        public double? SuccessRateLast7Days =>
            Last7DaysTotal == 0
                ? null
                : (double)Last7DaysSuccess / Last7DaysTotal;
    }
}
