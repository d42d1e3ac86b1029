using System.Collections.Generic;

namespace ERP_Frontend.Shared.DTOs.Solvavio
{
    /// <summary>
    /// Resultado de un botón "Volver a intentar ahora" en el backoffice.
    /// Se llama al endpoint API de Solvavio síncronamente, sin pasar por la cola automática.
    /// </summary>
    public class SolvavioManualRetryResultDTO
    {
        /// <summary>True si la API de Solvavio respondió HTTP 200 sin error-list y con data</summary>
        public bool Success { get; set; }

        /// <summary>Mensaje humano (mensaje del API o descripción del error del request)</summary>
        public string Message { get; set; } = string.Empty;

        /// <summary>Lista completa de errores que devolvió la API</summary>
        public List<SolvavioApiErrorDTO> ApiErrors { get; set; } = new();

        /// <summary>Detalles del error de red o request (no API error).</summary>
        public string ErrorDetails { get; set; }

        /// <summary>Request JSON enviado (truncado según secretsCanBeSeen)</summary>
        public string RawRequestJson { get; set; }

        /// <summary>Response JSON recibido (truncado según secretsCanBeSeen)</summary>
        public string RawResponseJson { get; set; }
    }

    /// <summary>
    /// Error individual reportado por la API de Solvavio.
    /// </summary>
    public class SolvavioApiErrorDTO
    {
        /// <summary>
        /// Code and both messages hold whatever the API returned, and any of them may be null.
        /// </summary>
        public string Code { get; set; }
        public string TechMessage { get; set; }
        public string UserMessage { get; set; }
    }

    /// <summary>
    /// Item de la cola de reintentos Solvavio para mostrar en el dashboard de admin.
    /// </summary>
    public class SolvavioPendingOperationDTO
    {
        public int Id { get; set; }
        public long IdFactura { get; set; }
        public int IdContribuyente { get; set; }
        /// <summary>
        /// The retry queue compares these values as plain strings, so the spelling and case must
        /// match exactly.
        /// </summary>
        public string OperationType { get; set; }  // "redeem" | "reverse" | "validate-payment"
        public string Status { get; set; }         // "pending" | "completed" | "failed"
        public string RequestJson { get; set; }
        public int RetryCount { get; set; }
        /// <summary>
        /// RetryCount is read against MaxRetries to show how many attempts the item has left.
        /// </summary>
        public int MaxRetries { get; set; }
        public System.DateTime NextRetryAt { get; set; }
        public System.DateTime CreatedAt { get; set; }
        public System.DateTime? LastAttemptAt { get; set; }
        public string LastError { get; set; }
        public System.DateTime? CompletedAt { get; set; }

        // Datos denormalizados de la factura para mostrar en UI sin parsear RequestJson cada vez
        public string NumeroConsecutivoFactura { get; set; }
        public string ClaveFactura { get; set; }
        public System.DateTime? FechaEmisionFactura { get; set; }
        public string IdTipoDocumentoFactura { get; set; }
        /// <summary>
        /// FacturaAnulada lets the UI flag queue items whose invoice is voided.
        /// </summary>
        public bool FacturaAnulada { get; set; }
    }

    /// <summary>
    /// Filtros para listar la cola Solvavio desde el backoffice.
    /// </summary>
    public class SolvavioPendingOperationFilterDTO
    {
        /// <summary>pending | completed | failed | all</summary>
        public string Status { get; set; }

        /// <summary>redeem | reverse | validate-payment | null para todos</summary>
        public string OperationType { get; set; }

        /// <summary>
        /// Null filter members add no condition to the listing.
        /// </summary>
        public int? IdContribuyente { get; set; }
        public long? IdFactura { get; set; }
        public string NumeroConsecutivo { get; set; }
        public string Clave { get; set; }

        public System.DateTime? CreatedFrom { get; set; }
        public System.DateTime? CreatedTo { get; set; }

        /// <summary>Cuántas filas máximo retornar (para paginación simple)</summary>
        public int Take { get; set; } = 500;
    }
}
