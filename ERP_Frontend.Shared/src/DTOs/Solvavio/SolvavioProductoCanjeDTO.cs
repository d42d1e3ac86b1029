namespace ERP_Frontend.Shared.DTOs.Solvavio
{
    /// <summary>
    /// Individual product being redeemed/validated for points payment.
    /// </summary>
    public class SolvavioProductoCanjeDTO
    {
        /// <summary>
        /// Per-unit amount in colones sent for each product. Solvavio computes the accumulated total
        /// from these on its side.
        /// </summary>
        public int IdProducto { get; set; }
        public int Cantidad { get; set; }
        public decimal MontoColones { get; set; }
    }
}
