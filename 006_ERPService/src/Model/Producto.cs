/*
 * Local copy of a product with its codes, prices, stock figures and flags, scoped by
 * IdContribuyente and an optional IdSucursal. Its discounts, taxes and extra prices are child rows
 * linked by IdProducto, and they are removed when the product is deleted.
 */
using System;
using System.Collections.Generic;

namespace ERP_Service.Model;

public partial class Producto
{
    /// <summary>
    /// The database does not generate this id, so the code that adds the product must set it.
    /// </summary>
    public long IdProducto { get; set; }

    public int IdTipoProducto { get; set; }

    public string Codigo { get; set; } = null!;

    public string IdTipoCodigoProducto { get; set; } = null!;

    public string Detalle { get; set; } = null!;

    /// <summary>
    /// Stored with four decimals, while the other price and stock columns on the product keep two.
    /// </summary>
    public decimal PrecioUnitario { get; set; }

    public decimal? PrecioLista { get; set; }

    public decimal? PrecioSugerido { get; set; }

    public string IdMoneda { get; set; } = null!;

    public string UnidadMedida { get; set; } = null!;

    public decimal? UnidadesCaja { get; set; }

    public decimal? CostoReal { get; set; }

    public int? IdProveedor { get; set; }

    public int? IdDepartamento { get; set; }

    public int? IdLinea { get; set; }

    public decimal? StockMinimo { get; set; }

    public decimal? StockMaximo { get; set; }

    public decimal? Existencia { get; set; }

    public DateTime? UltimaCompra { get; set; }

    public DateTime? UltimaVenta { get; set; }

    public string? CodigoCabys { get; set; }

    public int? IdLocalizacion { get; set; }

    public bool EsExento { get; set; }

    public bool? PermiteExistenciaNegativa { get; set; }

    public bool? Activo { get; set; }

    public DateTime FechaModifica { get; set; }

    public DateTime FechaRegistro { get; set; }

    public bool Eliminado { get; set; }

    public int IdContribuyente { get; set; }

    public string? CodigoBarras { get; set; }

    public string? CodigoEmpaque { get; set; }

    public string? CodigoCaja { get; set; }

    public string? UnidadMedidaComercial { get; set; }

    public string? IdSucursal { get; set; }

    /// <summary>
    /// The three child collections start empty, so a new product can be filled before saving. All
    /// three cascade on delete.
    /// </summary>
    public virtual ICollection<ProductoDescuento> ProductoDescuentos { get; set; } = new List<ProductoDescuento>();

    public virtual ICollection<ProductoImpuesto> ProductoImpuestos { get; set; } = new List<ProductoImpuesto>();

    public virtual ICollection<ProductoPrecio> ProductoPrecios { get; set; } = new List<ProductoPrecio>();
}
