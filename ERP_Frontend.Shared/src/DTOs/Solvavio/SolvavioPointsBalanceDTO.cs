namespace ERP_Frontend.Shared.DTOs.Solvavio
{
    /// <summary>
    /// Saldo de puntos Solvavio del cliente.
    /// Respuesta del endpoint GET /api/Solvavio/points/{identificacion}
    /// </summary>
    public class SolvavioPointsBalanceDTO
    {
        /// <summary>Número de identificación del cliente</summary>
        public string Identificacion { get; set; }

        /// <summary>Cantidad de puntos Solvavio disponibles</summary>
        public decimal PuntosDisponibles { get; set; }

        /// <summary>
        /// Equivalente en colones calculado automáticamente
        /// Fórmula: PuntosDisponibles × 0.50
        /// </summary>
        public decimal MontoEquivalenteColones { get; set; }
    }
}
