namespace ERP_Frontend.Shared.DTOs.Solvavio
{
    /// <summary>
    /// Detalle de un producto incluido en el canje
    /// </summary>
    public class SolvavioProductoCanjeadoDTO
    {
        /// <summary>ID del producto en el ERP</summary>
        public int IdProducto { get; set; }

        /// <summary>Cantidad canjeada</summary>
        public int Cantidad { get; set; }

        /// <summary>Puntos totales usados por este producto (Cantidad × PuntosPorUnidad)</summary>
        public decimal PuntosCanjeados { get; set; }

        /// <summary>
        /// Monto en colones representado por los puntos de este producto
        /// Fórmula: PuntosCanjeados × 0.50
        /// </summary>
        public decimal MontoColones { get; set; }
    }
}
