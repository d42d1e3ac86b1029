using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model;

/// <summary>
/// Invoice stored locally until it is sent. Emitter columns carry an E_ prefix and receiver columns
/// an R_ prefix. Amounts are decimal(18, 5), which keeps five decimal places and at most 13 integer
/// digits, so 1234.5 is held as 1234.50000. The lines are kept in DetalleFacturas, and the other
/// lists are kept as JSON text. The key is an identity column, so it stays 0 on a new instance
/// until SaveChanges fills it. FacturaProformaOffline repeats many of these fields with different
/// lengths, nullability and JSON property names, so converting a quote into an invoice must map
/// fields one by one.
/// </summary>
public class FacturaOffline
{
    /// <summary>
    /// Id de la tabla.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public long IdFacturaOffline { get; set; }

    /// <summary>
    /// Id del contribuyente
    /// </summary>
    public int? IdContribuyente { get; set; }

    /// <summary>
    /// Tipo de documento.
    /// </summary>
    [StringLength(2)]
    [Unicode(false)]
    public string IdTipoDocumento { get; set; }

    /// <summary>
    /// Fecha emisión del documento electrónico.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime? FechaEmision { get; set; }

    /// <summary>
    /// Nombre o razón social del contribuyente
    /// </summary>
    [Column("E_Nombre")]
    [StringLength(100)]
    [Unicode(false)]
    public string ENombre { get; set; }

    /// <summary>
    /// Tipo de identificación del emisor
    /// </summary>
    [Column("E_Identificacion_Tipo")]
    [StringLength(2)]
    [Unicode(false)]
    public string EIdentificacionTipo { get; set; }

    /// <summary>
    /// Identificación del emisor
    /// </summary>
    [Column("E_Identificacion_Numero")]
    [StringLength(12)]
    [Unicode(false)]
    public string EIdentificacionNumero { get; set; }

    /// <summary>
    /// Nombre comercial del emisor
    /// </summary>
    [Column("E_NombreComercial")]
    [StringLength(80)]
    [Unicode(false)]
    public string ENombreComercial { get; set; }

    /// <summary>
    /// Provincia de ubicación del contribuyente (emisor).
    /// </summary>
    [Column("E_Provincia")]
    public byte? EProvincia { get; set; }

    /// <summary>
    /// Cantón de ubicación del contribuyente (emisor).
    /// </summary>
    [Column("E_Canton")]
    public byte? ECanton { get; set; }

    /// <summary>
    /// Distrito de ubicación del contribuyente (emisor).
    /// </summary>
    [Column("E_Distrito")]
    public byte? EDistrito { get; set; }

    /// <summary>
    /// Barrio de ubicación del contribuyente (emisor).
    /// </summary>
    [Column("E_Barrio")]
    public byte? EBarrio { get; set; }

    /// <summary>
    /// Otras señas del emisor
    /// </summary>
    [Column("E_OtrasSenas")]
    [StringLength(250)]
    [Unicode(false)]
    public string EOtrasSenas { get; set; }

    /// <summary>
    /// Código de país del teléfono del emisor
    /// </summary>
    [Column("E_CodigoPais")]
    public int? ECodigoPais { get; set; }

    /// <summary>
    /// Teléfono del emisor
    /// </summary>
    [Column("E_NumTelefono")]
    public int? ENumTelefono { get; set; }

    /// <summary>
    /// Código de país de Fax del emisor
    /// </summary>
    [Column("E_Fax_CodigoPais")]
    public int? EFaxCodigoPais { get; set; }

    /// <summary>
    /// Teléfono fax del emisor
    /// </summary>
    [Column("E_Fax_NumTelefono")]
    public int? EFaxNumTelefono { get; set; }

    /// <summary>
    /// Correo electrónico del emisor
    /// </summary>
    [Column("E_CorreoElectronico")]
    [StringLength(160)]
    [Unicode(false)]
    public string ECorreoElectronico { get; set; }

    /// <summary>
    /// Nombre del receptor.
    /// </summary>
    [Column("R_Nombre")]
    [StringLength(80)]
    [Unicode(false)]
    public string RNombre { get; set; }

    /// <summary>
    /// Tipo de identificación del receptor.
    /// </summary>
    [Column("R_Identificacion_Tipo")]
    [StringLength(2)]
    [Unicode(false)]
    public string RIdentificacionTipo { get; set; }

    /// <summary>
    /// Identificación del receptor.
    /// </summary>
    [Column("R_Identificacion_Numero")]
    [StringLength(12)]
    [Unicode(false)]
    public string RIdentificacionNumero { get; set; }

    /// <summary>
    /// Identificación del receptor.
    /// </summary>
    [Column("R_IdentificacionExtranjero")]
    [StringLength(20)]
    [Unicode(false)]
    public string RIdentificacionExtranjero { get; set; }

    /// <summary>
    /// Nombre comercial del receptor.
    /// </summary>
    [Column("R_NombreComercial")]
    [StringLength(80)]
    [Unicode(false)]
    public string RNombreComercial { get; set; }

    /// <summary>
    /// Provincia de ubicación del contribuyente (receptor).
    /// </summary>
    [Column("R_Provincia")]
    public byte? RProvincia { get; set; }

    /// <summary>
    /// Cantón de ubicación del contribuyente (receptor).
    /// </summary>
    [Column("R_Canton")]
    public byte? RCanton { get; set; }

    /// <summary>
    /// Distrito de ubicación del contribuyente (receptor).
    /// </summary>
    [Column("R_Distrito")]
    public byte? RDistrito { get; set; }

    /// <summary>
    /// Barrio de ubicación del contribuyente (receptor).
    /// </summary>
    [Column("R_Barrio")]
    public byte? RBarrio { get; set; }

    /// <summary>
    /// Otras señas del receptor.
    /// </summary>
    [Column("R_OtrasSenas")]
    [StringLength(250)]
    [Unicode(false)]
    public string ROtrasSenas { get; set; }

    /// <summary>
    /// Código de país del teléfono del receptor
    /// </summary>
    [Column("R_CodigoPais")]
    public int? RCodigoPais { get; set; }

    /// <summary>
    /// Teléfono del receptor
    /// </summary>
    [Column("R_NumTelefono")]
    public int? RNumTelefono { get; set; }

    /// <summary>
    /// Código de país de Fax del receptor
    /// </summary>
    [Column("R_Fax_CodigoPais")]
    public int? RFaxCodigoPais { get; set; }

    /// <summary>
    /// Teléfono fax del receptor
    /// </summary>
    [Column("R_Fax_NumTelefono")]
    public int? RFaxNumTelefono { get; set; }

    /// <summary>
    /// Correo electrónico del receptor
    /// </summary>
    [Column("R_CorreoElectronico")]
    [StringLength(160)]
    [Unicode(false)]
    public string RCorreoElectronico { get; set; }

    /// <summary>
    /// Plazo de crédito en dias
    /// </summary>
    [StringLength(10)]
    [Unicode(false)]
    public string PlazoCredito { get; set; }

    /// <summary>
    /// Estado de la factura. 0-Inactiva, 1-Facturada, 2-Pendiente, 3-Anulada
    /// </summary>
    public byte Estado { get; set; }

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
    /// Envio a correos del xml de la factura electronica
    /// </summary>
    public bool EmailEnviado { get; set; }

    /// <summary>
    /// Fecha en que se registra la factura
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime FechaRegistro { get; set; }

    /// <summary>
    /// Estado de la respuesta de la factura, enviado por API
    /// </summary>
    [StringLength(20)]
    [Unicode(false)]
    public string HaciendaEstado { get; set; }

    /// <summary>
    /// Envio a correos del xml de la respuesta de la factura electronica(aceptado, rechazado, etc)
    /// </summary>
    public bool EmailRespuestaEnviado { get; set; }

    /// <summary>
    /// Esta eliminada (Anulada)
    /// </summary>
    public bool Eliminado { get; set; }

    /// <summary>
    /// Código de la actividad económica que generó el documento.
    /// </summary>
    [StringLength(6)]
    [Unicode(false)]
    public string CodigoActividad { get; set; }

    /// <summary>
    /// Dirección de extranjero completa
    /// </summary>
    [StringLength(300)]
    [Unicode(false)]
    public string OtrasSenasExtranjero { get; set; }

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
    /// Determina si ya fue sustituida una factura y no debe de volverse a repetir el envio de email
    /// </summary>
    public bool Sustituido { get; set; }

    /// <summary>
    /// La factura fue cerrada y entregada a cxc, no se debe cerrar de nuevo
    /// </summary>
    public bool Cerrado { get; set; }

    /// <summary>
    /// Id de usuario que factura la venta
    /// </summary>
    public int? IdUsuario { get; set; }

    /// <summary>
    /// Codigo de terminal que realiza la venta
    /// </summary>
    [StringLength(5)]
    [Unicode(false)]
    public string IdTerminal { get; set; }

    /// <summary>
    /// Si la factura es electronica
    /// </summary>
    [Required]
    public bool? ComprobanteElectronico { get; set; }

    /// <summary>
    /// Id del receptor
    /// </summary>
    public int? IdReceptor { get; set; }

    /// <summary>
    /// Indica el tipo de pago que se utiliza en la factura
    /// </summary>
    [Required]
    public string IdMedioPago { get; set; }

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
    /// Codigo JALVOFEN del Receptor.
    /// </summary>
    [Column("RCodigoJalvofen")]
    [StringLength(20)]
    [Unicode(false)]
    public string RcodigoJalvofen { get; set; }

    /// <summary>
    /// Non-nullable flag with no default in the model. A new instance starts as false and is saved
    /// as false unless it is set.
    /// </summary>
    public bool EnviadoAlAPI { get; set; }

    /// <summary>
    /// Non-Unicode text, so characters outside the column's code page may not survive the round
    /// trip. The 10000 limit is model metadata only, because EF Core does not check string length
    /// when saving.
    /// </summary>
    [StringLength(10000)]
    [Unicode(false)]
    public string UltimoError { get; set; }

    // Campos para guardar los datos de las listas

    [Required]
    public string FacturaOtrosCargoJSON { get; set; }
    /// <summary>
    /// These JSON columns have no length or Unicode attribute, so they map to the provider's
    /// unbounded Unicode text. EF Core stores and returns the strings unchanged. Whatever
    /// serializes these lists must still be able to read every row already stored.
    /// </summary>
    [Required]
    public string FacturaReferenciaJSON { get; set; }
    /// <summary>
    /// The name differs from the quote's MedioPagoJSON, so a copy by property name does not carry
    /// this value across.
    /// </summary>
    [Required]
    public string MedioPagoFacturaJSON { get; set; }
    /// <summary>
    /// This is the only JSON property whose name also exists on FacturaProformaOffline.
    /// </summary>
    [Required]
    public string OtroTextoJSON { get; set; }

    /// <summary>
    /// Plain nullable id with no navigation property on this class, and null means no link. It is a
    /// long, the same type as the quote's key.
    /// </summary>
    public long? IdFacturaProforma { get; set; }
    /// <summary>
    /// Also nullable and without a navigation, so an invoice may carry both links, one of them, or
    /// neither.
    /// </summary>
    public long? IdFacturaOriginalParaAnular { get; set; }

    /// <summary>
    /// Clave del documento electrónico.
    /// </summary>
    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Clave { get; set; } = null;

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
    /// Moneda de los montos de la factura.
    /// </summary>
    [Required]
    [StringLength(3)]
    [Unicode(false)]
    public string Moneda { get; set; }

    /// <summary>
    /// Must match the IdFacturaOfflineNavigation property on DetalleFacturaOffline, and renaming
    /// either side breaks the mapping. It is not initialized here, so it is null on a new instance
    /// until it is assigned or loaded. The quote's line collection starts as an empty list instead.
    /// </summary>
    [InverseProperty("IdFacturaOfflineNavigation")]
    public virtual ICollection<DetalleFacturaOffline> DetalleFacturas { get; set; }
}
