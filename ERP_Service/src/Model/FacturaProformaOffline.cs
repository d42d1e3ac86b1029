using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model;

/// <summary>
/// Quote stored locally. It holds receiver data but no emitter fields, apart from
/// ERegistroFiscal8707. The long key has no DatabaseGenerated attribute, but EF Core treats an
/// integer key as generated on add by convention. Several receiver strings lack Unicode(false).
/// RidentificacionNumero allows 20 characters where the invoice's RIdentificacionNumero allows 12,
/// so a copied value can exceed the invoice column. IdUsuario and ComprobanteElectronico are
/// non-nullable here but nullable on FacturaOffline.
/// </summary>
public class FacturaProformaOffline
{
    /// <summary>
    /// Id de la tabla.
    /// </summary>
    [Key]
    public long IdFacturaProformaOffline { get; set; }

    /// <summary>
    /// Id del contribuyente
    /// </summary>
    public int? IdContribuyente { get; set; }

    /// <summary>
    /// Id del receptor
    /// </summary>
    public int? IdReceptor { get; set; }

    /// <summary>
    /// Tipo de documento.
    /// </summary>
    [StringLength(2)]
    public string IdTipoDocumento { get; set; }

    /// <summary>
    /// Tipo de identificación del receptor.
    /// </summary>
    public string RidentificacionTipo { get; set; }

    /// <summary>
    /// Identificación del receptor.
    /// </summary>
    [StringLength(20)]
    public string RidentificacionNumero { get; set; }

    /// <summary>
    /// Nombre comercial del receptor.
    /// </summary>
    [StringLength(80)]
    public string RnombreComercial { get; set; }

    /// <summary>
    /// Provincia de ubicación del contribuyente (receptor).
    /// </summary>
    public byte? Rprovincia { get; set; }

    /// <summary>
    /// Cantón de ubicación del contribuyente (receptor).
    /// </summary>
    public byte? Rcanton { get; set; }

    /// <summary>
    /// Distrito de ubicación del contribuyente (receptor).
    /// </summary>
    public byte? Rdistrito { get; set; }

    /// <summary>
    /// Barrio de ubicación del contribuyente (receptor).
    /// </summary>
    public byte? Rbarrio { get; set; }

    /// <summary>
    /// Otras señas del receptor.
    /// </summary>
    [StringLength(250)]
    public string RotrasSenas { get; set; }

    /// <summary>
    /// Código de país del teléfono del receptor
    /// </summary>
    public int? RcodigoPais { get; set; }

    /// <summary>
    /// Teléfono del receptor
    /// </summary>
    public int? RnumTelefono { get; set; }

    /// <summary>
    /// Correo electrónico del receptor
    /// </summary>
    [StringLength(160)]
    public string RcorreoElectronico { get; set; }

    /// <summary>
    /// Plazo de crédito en dias
    /// </summary>
    [StringLength(10)]
    [Unicode(false)]
    public string PlazoCredito { get; set; }

    /// <summary>
    /// Tipo cambio del dólar con respecto al colón al momento de facturar en dólares.
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal? TipoCambio { get; set; }

    /// <summary>
    /// Sumatoria de todos los totales de impusto de las líneas de servicios gravados.
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal? TotalServGravados { get; set; }

    /// <summary>
    /// Sumatoria de todos los totales de impuestos de las líneas de servicios exentos.
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal? TotalServExentos { get; set; }

    /// <summary>
    /// Sumatoria de todos los totales de impuesto de las líneas de mercancía gravadas.
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal? TotalMercanciasGravadas { get; set; }

    /// <summary>
    /// Suma de todos los totales de impuestos de las líneas de mercancías exentas
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal? TotalMercanciasExentas { get; set; }

    /// <summary>
    /// Suma de todos los subtotales de las líneas que son gravadas.
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal? TotalGravado { get; set; }

    /// <summary>
    /// Suma de todos los subtotales de las líneas que son exentas.
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal? TotalExento { get; set; }

    /// <summary>
    /// Sumatoria de los subtotales de todas las líneas del detalle de servicio y bienes.
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal TotalVenta { get; set; }

    /// <summary>
    /// Sumatoria de todos los montos de descuento de todas las líneas.
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal? TotalDescuentos { get; set; }

    /// <summary>
    /// Sumatoria del subtotal y el impuesto de todas las líneas.
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal TotalVentaNeta { get; set; }

    /// <summary>
    /// Sumatoria de todos los totales de impuesto de las líneas para mercancía y de servicios exentos
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal? TotalImpuesto { get; set; }

    /// <summary>
    /// Total global de la factura. Se calcula: Total servicios gravados + total servicios exentos + total mercancías gravadas + total mercancias exentas + total gravado + total exento + total de otros cargos – total descuentos
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal TotalComprobante { get; set; }

    /// <summary>
    /// Código de la actividad económica que generó el documento.
    /// </summary>
    [StringLength(6)]
    [Unicode(false)]
    public string CodigoActividad { get; set; }

    /// <summary>
    /// Sumatoria de las líneas de mercancias exoneradas de impuesto.
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal? TotalMercExonerada { get; set; }

    /// <summary>
    /// Sumatoria de las líneas de servicios exoneradas de impuesto.
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal? TotalServExonerado { get; set; }

    /// <summary>
    /// Sumatoria del total de exonerado de todas las líneas.
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal? TotalExonerado { get; set; }

    /// <summary>
    /// Total de impuesto al valor de agregado devuelto
    /// </summary>
    [Column("TotalIVADevuelto", TypeName = "decimal(18, 5)")]
    public decimal? TotalIvadevuelto { get; set; }

    /// <summary>
    /// Sumatoria de los montos de todas las líneas de otros cargos.
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal? TotalOtrosCargos { get; set; }

    /// <summary>
    /// Sucursal de la factura
    /// </summary>
    [StringLength(3)]
    [Unicode(false)]
    public string Sucursal { get; set; }

    /// <summary>
    /// Codigo de terminal que realiza la venta
    /// </summary>
    [StringLength(5)]
    [Unicode(false)]
    public string IdTerminal { get; set; }

    /// <summary>
    /// Id de usuario que factura la venta
    /// </summary>
    public int IdUsuario { get; set; }

    /// <summary>
    /// Fecha en que se registra la factura
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime FechaRegistro { get; set; }

    /// <summary>
    /// Esta eliminada (Anulada)
    /// </summary>
    public bool Eliminado { get; set; }

    /// <summary>
    /// Fecha en que se facturo
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime? FechaFacturada { get; set; }

    // Id de la factura cuando se factura
    public long? IdFactura { get; set; }

    // Indica si la proforma es un pedido pendiente luego de cerrarse
    public bool? EsPedido { get; set; }

    // Fecha de la ultima vez en que se modifico el pedido
    [Column(TypeName = "datetime")]
    public DateTime? FechaModifica { get; set; }

    // Si el pedido ya fue aceptado por el cliente
    public bool? PedidoAceptado { get; set; }

    // Indica si la proforma es una consignacion
    public bool? EsConsignacion { get; set; }

    /// <summary>
    /// Si el comprobante es electronico
    /// </summary>
    public bool ComprobanteElectronico { get; set; }

    /// <summary>
    /// Nombre del receptor.
    /// </summary>
    [Column("RNombre")]
    [StringLength(80)]
    [Unicode(false)]
    public string Rnombre { get; set; }

    /// <summary>
    /// Código de la actividad económica del receptor.
    /// </summary>
    [StringLength(6)]
    [Unicode(false)]
    public string CodigoActividadReceptor { get; set; }

    /// <summary>
    /// Registro JALVOFEN del Emisor
    /// </summary>
    [Column("E_RegistroFiscal8707")]
    [StringLength(12)]
    [Unicode(false)]
    public string ERegistroFiscal8707 { get; set; }

    /// <summary>
    /// Especifique la venta condición de venta.
    /// </summary>
    [StringLength(100)]
    [Unicode(false)]
    public string CondicionVentaOtros { get; set; }

    /// <summary>
    /// Id del origen del documento
    /// </summary>
    public int? IdOrigenDocumento { get; set; }

    /// <summary>
    /// Non-nullable flag, false on a new instance until it is set.
    /// </summary>
    public bool EnviadoAlAPI { get; set; }

    /// <summary>
    /// Sumatoria de los totales de las líneas de servicios no sujeto.
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal? TotalServNoSujeto { get; set; }

    /// <summary>
    /// Sumatoria de los totales de las líneas de mercancias no sujeto.
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal? TotalMercNoSujeta { get; set; }

    /// <summary>
    /// Sumatoria del subtotal de las líneas no sujetas.
    /// </summary>
    [Column(TypeName = "decimal(18, 5)")]
    public decimal? TotalNoSujeto { get; set; }

    /// <summary>
    /// Moneda de los montos de la factura.
    /// </summary>
    [Required]
    [StringLength(3)]
    [Unicode(false)]
    public string Moneda { get; set; } = null;

    /// <summary>
    /// Especifica si el cliente es agropecuario
    /// </summary>
    public bool? EsAgropecuario { get; set; }

    /// <summary>
    /// Nota CxC en donde se guardó la proforma antes de facturar
    /// </summary>
    [StringLength(50)]
    public string NotaCxc { get; set; }

    // Campos para guardar los datos de las listas

    [Required]
    public string OtrosCargoJSON { get; set; }
    /// <summary>
    /// This property and OtrosCargoJSON correspond to FacturaReferenciaJSON and
    /// FacturaOtrosCargoJSON on FacturaOffline. Because the names differ, converting a quote must
    /// map them explicitly.
    /// </summary>
    [Required]
    public string ReferenciaJSON { get; set; }
    /// <summary>
    /// Corresponds to MedioPagoFacturaJSON on FacturaOffline.
    /// </summary>
    [Required]
    public string MedioPagoJSON { get; set; }
    [Required]
    public string OtroTextoJSON { get; set; }

    /// <summary>
    /// Número consecutivo del documento electrónico.
    /// </summary>
    [Required]
    [StringLength(20)]
    [Unicode(false)]
    public string NumeroConsecutivo { get; set; } = null;

    /// <summary>
    /// Condición que tuvo la venta.
    /// </summary>
    [Required]
    [StringLength(2)]
    [Unicode(false)]
    public string CondicionVenta { get; set; } = null;

    /// <summary>
    /// EF Core does not read System.ComponentModel.DefaultValueAttribute, so the "01" on a new
    /// instance comes only from the initializer. Assigning null replaces it.
    /// </summary>
    [Required]
    [StringLength(2)]
    [Unicode(false)]
    [DefaultValue("01")]
    public string TipoDocumentoTemporal { get; set; } = "01";

    /// <summary>
    /// Starts as an empty list, so lines can be added to a new quote without a null check. Must
    /// match IdFacturaProformaOfflineNavigation on DetalleFacturaProformaOffline.
    /// </summary>
    [InverseProperty("IdFacturaProformaOfflineNavigation")]
    public virtual ICollection<DetalleFacturaProformaOffline> DetalleFacturaProformas { get; set; } = new List<DetalleFacturaProformaOffline>();
}
