using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using ERP_Frontend.Shared.UI.Interfaces;
using ERP_Frontend.Shared.Attributes;

namespace ERP_Frontend.Shared.DTOs;

public class ProductoLineaPaqueteDTO : IProductoLineaPaquete
{
    /// <summary>
    /// Audit logging skips the ids and derived values marked here.
    /// </summary>
    [Key]
    [ExcludeFromAuditLog]
    public int? IdProductoLineaPaquete { get; set; }

    [DisplayName("Descripción")]
    public string? Descripcion { get; set; }

[ExcludeFromAuditLog]
    public long? IdProducto { get; set; }

    [DisplayName("Código Producto")]
    public string? CodigoProducto { get; set; }
    [ExcludeFromAuditLog]

    public long? IdProductoLinea { get; set; }

    /// <summary>
    /// Cantidad is stored with three decimals and the price with four.
    /// </summary>
    [Column(TypeName = "decimal(18, 3)")]
    [DisplayName("Cantidad")]
    public decimal Cantidad { get; set; }

    [Column(TypeName = "decimal(18, 4)")]
    [DisplayName("Precio Unitario con Impuestos")]
    public decimal PrecioUnitarioConImpuestos { get; set; }

/// <summary>
/// The getter always recomputes the total, for example 2.5 × 4.0000 = 10.0000, and ignores any
/// value assigned through the setter.
/// </summary>
[ExcludeFromAuditLog]
    public decimal PrecioTotal
    {
        get
        {
            return PrecioUnitarioConImpuestos * Cantidad;
        }
        set
        {
            _precioTotal = value;
        }
    }

    decimal _precioTotal;

    /// <summary>
    /// A line is usable only with a positive quantity and a product code; zero or negative
    /// quantities fail.
    /// </summary>
    [ExcludeFromAuditLog]
    public bool validLine => this.Cantidad > 0 && !string.IsNullOrEmpty(CodigoProducto);

    [DisplayName("Eliminado")] 
    public bool Eliminado { get; set; } = false;
    
    // Campos para cálculo de impuestos
    [StringLength(13)]
    public string? CodigoCabys { get; set; }
    
    [StringLength(2)]
    public string? IdTarifaImpuesto { get; set; }
    
    /// <summary>
    /// decimal(5,4) allows factors below 10, such as 0.1300.
    /// </summary>
    [Column(TypeName = "decimal(5, 4)")]
    public decimal? FactorIva { get; set; }
    
    [StringLength(15)]
    public string? UnidadMedida { get; set; }

    [Column(TypeName = "decimal(18, 4)")]
    [ExcludeFromAuditLog]
    public decimal CostoReal { get; set; }

    /// <summary>
    /// CostoRealTotal is derived, for example a cost of 3.5 times quantity 2 gives 7.0.
    /// </summary>
    [ExcludeFromAuditLog]
    public decimal CostoRealTotal => CostoReal * Cantidad;
}
