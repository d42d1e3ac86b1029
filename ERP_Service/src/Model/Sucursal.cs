using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model;

/// <summary>
/// A branch code is unique only within its contribuyente, so every lookup and foreign key to a
/// branch must carry both values, in this order.
/// </summary>
[PrimaryKey(nameof(IdContribuyente), nameof(IdSucursal))]
[Table("Sucursal")]
public class Sucursal
{

    [Key]
    public int IdContribuyente { get; set; }

    /// <summary>
    /// Kept at varchar(3) to match IdSucursal in Terminal, UsuarioAcceso and TipoPrecio. Changing
    /// the length here alone breaks that match.
    /// </summary>
    [Key]
    [StringLength(3)]
    [Unicode(false)]
    public string IdSucursal { get; set; } = null!;

    public bool? LecturaCodigoBalanza { get; set; }
    public bool? InfoDeSucursalEnTiquetes { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Nombre { get; set; } = null!;

    [StringLength(60)]
    [Unicode(false)]
    public string? CorreoElectronico { get; set; }

    [StringLength(20)]
    [Unicode(false)]
    public string? Telefono { get; set; }

    [StringLength(250)]
    [Unicode(false)]
    public string? OtrasSenas { get; set; }

    /// <summary>
    /// Stored as a MySQL datetime with no time zone, so the value is saved as given.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime? FechaRegistro { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? FechaModifica { get; set; }

    public int? IdUsuario { get; set; }

    public int? IdBarcodeSettings { get; set; }

    public short? CopiasFactura { get; set; }

    [StringLength(80)]
    [Unicode(false)]
    public string? NaturalezaDescuento { get; set; }

    public bool? FacturacionHorizontal { get; set; }

    public decimal? TasaInteres { get; set; }

    public short? CopiasRecibos { get; set; }

    /// <summary>
    /// Not marked Unicode(false), unlike the code columns, so this free text keeps the provider's
    /// default Unicode mapping.
    /// </summary>
    [StringLength(500)]
    public string? TextoProformas { get; set; }

    public bool? HabilitaColumnaDescuento { get; set; }

    public bool? HabilitaColumnaSubtotal { get; set; }

    public short? TipoBusquedaProductos { get; set; }

    public bool? DescuentoEnTiquetes { get; set; }

    [StringLength(60)]
    public string? NombreClientePedidosL { get; set; }

    public bool? HabilitaBloqueoPantalla { get; set; }

    public bool? IncluyeTotalDolaresTiquete { get; set; }

    public bool? HabilitaBtnImpServicio { get; set; }

    public bool? HabilitaBtnGuardarSinImprimir { get; set; }

    public bool? OcultarVentanaConfirmarVuelto { get; set; }

    public bool? OcultarVentanaVuelto { get; set; }

    public bool? OrdenarLineasEnTiquete { get; set; }

    public short? TipoBusquedaClientes { get; set; }

    public bool? MuestraNombreComercialLista { get; set; }

    [StringLength(20)]
    [Unicode(false)]
    public string? CodigoClienteJalvofenMenudeo { get; set; }

    public bool? EspacioFirmaTiqueteContado { get; set; }

    public int? IdReceptorDefecto { get; set; }

    public bool? AgrupaProductosEnTiquete { get; set; }

    [StringLength(500)]
    public string? TextoFacturaCredito { get; set; }

    [StringLength(500)]
    public string? TextoFacturaContado { get; set; }

    public bool? HabilitaimpresionA5 { get; set; }

    public bool? TiqueteSimplificadoDefecto { get; set; }

    [StringLength(3)]
    [Unicode(false)]
    public string? TipoImpresionDocumentoCredito { get; set; }

    [Column("HabilitaDescuentosRecibosCXC")]
    public bool? HabilitaDescuentosRecibosCxc { get; set; }

    public bool? PermiteEditarPrecioVenta { get; set; }

    [StringLength(2)]
    [Unicode(false)]
    public string? PrecioVentaEdita { get; set; }

    public bool? HabilitaSelectorPrecioProgresivo { get; set; }

    public bool? UsaTipoPrecioPorCliente { get; set; }

    public short? CopiasFacCredito { get; set; }

    public bool? Encomiendas { get; set; }

    public bool? PermiteDecimalesEnUnidades { get; set; }

    public short? CopiasEncomienda { get; set; }

    public bool? UsaTarifasAgropecuarias { get; set; }

    public bool? MuestraTerminalEnTiquete { get; set; }

    public bool? PermiteEditarDescripcionProducto { get; set; }

    public bool? DesactivaValidacionTarifas { get; set; }

    public bool? HabilitaPresentacionesProducto { get; set; }

    public bool? HabilitaGastosNoFacturados { get; set; }

    public bool? MuestraCodigoProductoEnTiquete { get; set; }

    public bool? HabilitaCompraSimplificada { get; set; }

    public bool? ExistenciaSoloLectura { get; set; }

    public bool? ValidarStockProforma { get; set; }

    /// <summary>
    /// Required here and 0 on a new instance, while Terminal holds a nullable column of the same
    /// name.
    /// </summary>
    public int MaxDocumentosEnCurso { get; set; }

    public bool? MuestraTipoCambio { get; set; }

    /// <summary>
    /// The store type is set directly, so the model has no length and validation does not check the
    /// 100-character limit.
    /// </summary>
    [Column(TypeName = "varchar(100)")]
    public string? TextoFirmaTiquete { get; set; }

    public bool? DesactivaCuentasPorCobrar { get; set; }
    /// <summary>
    /// Only IdContribuyente forms this foreign key. The navigation is null unless it is loaded,
    /// despite the null! initializer.
    /// </summary>
    [InverseProperty("Sucursals")]
    [ForeignKey(nameof(IdContribuyente))]
    public virtual Contribuyente IdContribuyenteNavigation { get; set; } = null!;

    /// <summary>
    /// Terminals link back through the composite (IdContribuyente, IdSucursal) key.
    /// </summary>
    [InverseProperty(nameof(Terminal.Sucursal))]
    public virtual ICollection<Terminal> Terminals { get; set; } = new List<Terminal>();
}
