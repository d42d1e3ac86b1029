using System;

namespace ERP_Frontend.Shared.DTOs.Solvavio
{
    /// <summary>
    /// Registro de log de una integración externa (Solvavio, Hacienda, iCash, etc.)
    /// Usado para visualizar el historial de llamadas al backoffice.
    /// </summary>
    public class IntegrationLogDTO
    {
        /// <summary>
        /// One logged external call. Success records the outcome of that call.
        /// </summary>
        public int Id { get; set; }
        public string Integration { get; set; }      // "solvavio", "hacienda", "icash"
        public string Endpoint { get; set; }         // URL completa
        public string HttpMethod { get; set; }       // GET, POST, etc.
        public string RequestJson { get; set; }
        public string ResponseJson { get; set; }
        public DateTime Timestamp { get; set; }
        /// <summary>
        /// Success may be false even when ResponseJson holds a body.
        /// </summary>
        public bool Success { get; set; }
    }
}
