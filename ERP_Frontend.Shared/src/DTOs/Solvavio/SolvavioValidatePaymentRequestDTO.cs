using System.Collections.Generic;

namespace ERP_Frontend.Shared.DTOs.Solvavio
{
    /// <summary>
    /// Request para validar si un cliente puede pagar con puntos Solvavio
    /// POST /api/Solvavio/validate-payment
    /// </summary>
    public class SolvavioValidatePaymentRequestDTO
    {
        /// <summary>Número de identificación del cliente</summary>
        public string Identificacion { get; set; } = string.Empty;

        /// <summary>Productos que el cliente quiere canjear</summary>
        public List<SolvavioProductoCanjeDTO> Productos { get; set; } = new();
    }
}
