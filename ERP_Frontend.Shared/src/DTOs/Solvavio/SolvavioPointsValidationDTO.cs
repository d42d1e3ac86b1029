using System.Collections.Generic;

namespace ERP_Frontend.Shared.DTOs.Solvavio
{
    /// <summary>
    /// Respuesta de validación de canje de puntos
    /// Retornada por POST /api/Solvavio/validate-points
    /// </summary>
    public class SolvavioPointsValidationDTO
    {
        /// <summary>Identificación del cliente</summary>
        public string Identificacion { get; set; }

        /// <summary>Saldo actual de puntos del cliente</summary>
        public decimal SaldoActual { get; set; }

        /// <summary>Monto disponible en colones (SaldoActual × 0.50)</summary>
        public decimal MontoDisponibleColones { get; set; }

        /// <summary>Total de puntos a canjear según lista de productos</summary>
        public decimal PuntosACanjear { get; set; }

        /// <summary>Monto cubierto por los puntos en colones (PuntosACanjear × 0.50)</summary>
        public decimal MontoCubiertoColones { get; set; }

        /// <summary>True si el canje es válido (cliente tiene saldo suficiente y productos son canjeables)</summary>
        public bool CanjeValido { get; set; }

        /// <summary>Mensaje de error si el canje no es válido</summary>
        public string MensajeError { get; set; }

        /// <summary>Detalle de cada producto validado</summary>
        public List<SolvavioProductoValidadoDTO> Productos { get; set; } = new();
    }

    /// <summary>
    /// Detalle de validación para un producto individual
    /// </summary>
    public class SolvavioProductoValidadoDTO
    {
        /// <summary>ID del producto en el ERP</summary>
        public int IdProducto { get; set; }

        /// <summary>Cantidad solicitada para canje</summary>
        public int Cantidad { get; set; }

        /// <summary>True si el producto está configurado como canjeable</summary>
        public bool EsCanjeable { get; set; }

        /// <summary>Cantidad de puntos que vale cada unidad de este producto</summary>
        public decimal PuntosPorUnidad { get; set; }

        /// <summary>Puntos totales requeridos (Cantidad × PuntosPorUnidad)</summary>
        public decimal PuntosRequeridos { get; set; }

        /// <summary>Existencias disponibles del producto</summary>
        public int Existencias { get; set; }

        /// <summary>Mensaje descriptivo de la validación de este producto</summary>
        public string Mensaje { get; set; }

        /// <summary>Valor en colones de los puntos requeridos (PuntosRequeridos × 0.50)</summary>
        public decimal MontoColones { get; set; }

        /// <summary>True si el cliente seleccionó este producto para canje</summary>
        public bool SeleccionadoParaCanje { get; set; }
    }
}
