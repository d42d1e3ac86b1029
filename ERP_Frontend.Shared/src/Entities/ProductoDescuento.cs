/*
 * Pairs a product id and its optional department and line ids with an optional DescuentoDTO.
 */
using ERP_Frontend.Shared.DTOs;

namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Class para el ejemplo de descuentos
    /// </summary>
    public class ProductoDescuento
    {
        public long IdProducto { get; set; }
        public int? IdDepartamento { get; set; }
        public int? IdLinea { get; set; }
        public DescuentoDTO? Descuento { get; set; }
    }
}
