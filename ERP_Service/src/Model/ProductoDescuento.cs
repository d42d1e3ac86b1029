/*
 * A discount tied to one product by IdProducto, carrying a percentage, a fixed amount and an
 * Aplicar flag.
 */
using System;

namespace ERP_Service.Model;

public partial class ProductoDescuento
{
    public int IdDescuento { get; set; }

    public long IdProducto { get; set; }

    public string Descripcion { get; set; } = null!;

    public decimal Porcentaje { get; set; }

    public int IdUsuario { get; set; }

    public DateTime FechaRegistro { get; set; }

    public bool Aplicar { get; set; }

    public decimal Monto { get; set; }

    public virtual Producto IdProductoNavigation { get; set; } = null!;
}
