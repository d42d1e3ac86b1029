using System.Collections.Generic;

namespace ERP_Frontend.Shared.DTOs.Solvavio
{
    /// <summary>
    /// Request para ejecutar el canje de puntos
    /// POST /api/Solvavio/redeem
    /// 
    /// Descuenta los puntos del cliente en la API de Solvavio y registra
    /// la transacción en el log.
    /// </summary>
    public class SolvavioRedeemRequestDTO
    {
        /// <summary>
        /// Número de identificación completo del cliente.
        /// Formatos aceptados: "123456789" (9 dígitos) o "6-3265-0473" (12 dígitos con guiones)
        /// </summary>
        public string Identificacion { get; set; } = string.Empty;

        /// <summary>
        /// FK a Facturacion_Facturas — trazabilidad del log con la factura que fue pagada con puntos.
        /// El liquidador/admin puede consultar el log por esta factura para ver cuándo se aplicó
        /// el descuento en puntos y cuál fue el resultado.
        /// </summary>
        public long IdFactura { get; set; }

        /// <summary>
        /// Lista de productos a canjear, cada uno con su monto en colones individual.
        /// La API de Solvavio calcula por su lado el total acumulado y otorga los puntos
        /// correspondientes al cliente final.
        /// </summary>
        public List<SolvavioProductoCanjeDTO> Productos { get; set; } = new();
    }
}
