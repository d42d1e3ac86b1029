/*
 * A tax entry for a product, keyed by product and tax type so each type appears once per product,
 * with an optional factor and tariff code.
 */
using System;

namespace ERP_Service.Model;

public partial class ProductoImpuesto
{
    public long IdProducto { get; set; }

    public string IdTipoImpuesto { get; set; } = null!;

    public decimal? FactorIva { get; set; }

    public decimal Monto { get; set; }

    public bool Eliminado { get; set; }

    public DateTime FechaRegistro { get; set; }

    public DateTime? FechaModifica { get; set; }

    public string? IdTarifaImpuesto { get; set; }

    public virtual Producto IdProductoNavigation { get; set; } = null!;
}
