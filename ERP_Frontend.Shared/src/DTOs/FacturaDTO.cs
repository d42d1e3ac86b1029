using ERP_Frontend.Shared.Extensions;
using ERP_Frontend.Shared.Interfaces;
using ERP_Frontend.Shared.UI.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Sales invoice DTO. The five child collections start as HashSets, but Clone,
/// creaNotaConReferencia, MergeLinesWithSameProduct and SetMedioPago replace some of them with
/// Lists, so nothing may assume a set type.
/// </summary>
public class FacturaDTO : IDocumento, ICloneable, IBranchInfoReplace
{
    public FacturaDTO()
    {
        DetalleFacturas = new HashSet<DetalleFacturaDTO>();
        FacturaOtrosCargos = new HashSet<FacturaOtrosCargosDTO>();
        FacturaReferencia = new HashSet<FacturaReferenciaDTO>();
        OtroTextos = new HashSet<OtroTextoDTO>();
        MedioPagoFacturas = new HashSet<MedioPagoFacturaDTO>();
    }

    /// <summary>
    /// Builds a note of document type "02" whose single reference has code "01" and points at this
    /// document. This document is left unchanged.
    /// </summary>
    public FacturaDTO creaNotaDebitoAnulandoCredito(int IdUsuario, string razón = "Anula Documento de Referencia")
    {
        string idTipoDocumento = "02";
        string codigo = "01";

        FacturaDTO facturaNota = creaNotaConReferencia(idTipoDocumento, codigo, razón);
        facturaNota.IdUsuario = IdUsuario;
        return facturaNota;
    }
    /// <summary>
    /// The same as the debit note above, but with document type "03".
    /// </summary>
    public FacturaDTO creaNotaCreditoAnulandoDocumento(int IdUsuario, string razón = "Anula Documento de Referencia")
    {
        string idTipoDocumento = "03";
        string codigo = "01";

        FacturaDTO facturaNota = creaNotaConReferencia(idTipoDocumento, codigo, razón);
        facturaNota.IdUsuario = IdUsuario;
        return facturaNota;
    }
    /// <summary>
    /// Works on a clone, so this instance keeps its ids and Clave. The reference is filled in
    /// before IdTipoDocumento and FechaEmision are overwritten, so it records the source document's
    /// type, date and key.
    /// </summary>
    public FacturaDTO creaNotaConReferencia(string idTipoDocumento, string codigo, string razón)
    {
        // Clone shares the other-charges, texts and payment collections and the lines' discounts
        // with this instance, so the note gets its own copies of those child objects before
        // RemoveIds runs further down.
        FacturaDTO facturaAnulada = (FacturaDTO)this.Clone();
        facturaAnulada.FacturaOtrosCargos = CopiaProfunda(this.FacturaOtrosCargos);
        facturaAnulada.OtroTextos = CopiaProfunda(this.OtroTextos);
        facturaAnulada.MedioPagoFacturas = CopiaProfunda(this.MedioPagoFacturas);
        facturaAnulada.DetalleFacturas.ToList().ForEach(x => x.FacturaDescuentos = CopiaProfunda(x.FacturaDescuentos));

        facturaAnulada.FacturaReferencia = new List<FacturaReferenciaDTO>()
        {
                new ()
                {
                    Codigo = codigo,
                    FechaEmision = facturaAnulada.FechaEmision ?? DateTime.Now,
                    Numero = facturaAnulada.Clave ?? "",
                    Razon = razón,
                    TipoDoc = facturaAnulada.IdTipoDocumento ?? string.Empty
                }
        };

        facturaAnulada.IdTipoDocumento = idTipoDocumento;
        facturaAnulada.FechaEmision = DateTime.Now;
        facturaAnulada.FechaRegistro = DateTime.Now;
        // Clears ids, Clave and the consecutive number so the note is saved as a new document
        // instead of overwriting the source.
        facturaAnulada.RemoveIds();

        return facturaAnulada;
    }

    private static List<T> CopiaProfunda<T>(ICollection<T>? origen)
    {
        if (origen == null)
            return new List<T>();
        return JsonSerializer.Deserialize<List<T>>(JsonSerializer.Serialize(origen)) ?? new List<T>();
    }
    /// <summary>
    /// Does nothing unless the branch sets InfoDeSucursalEnTiquetes. After that, each issuer field
    /// is replaced only when the branch value is non-empty or positive.
    /// </summary>
    public void ReplaceBranchInfo(SucursalDTO sucursalInfo)
    {
        if (!sucursalInfo.InfoDeSucursalEnTiquetes.GetValueOrDefault())
            return;

        if (!string.IsNullOrEmpty(sucursalInfo.Nombre))
            ENombreComercial = sucursalInfo.Nombre;
        if (!string.IsNullOrEmpty(sucursalInfo.CorreoElectronico))
            ECorreoElectronico = sucursalInfo.CorreoElectronico;
        
        if (!string.IsNullOrEmpty(sucursalInfo.Telefono))
        {
            // A phone number with separators or other non-digits fails to parse, so the existing
            // ENumTelefono is kept.
            if (int.TryParse(sucursalInfo.Telefono, out var telefonoInt))
            {
                ENumTelefono = telefonoInt;
            }
        }
        if (!string.IsNullOrEmpty(sucursalInfo.OtrasSenas))
            EOtrasSenas = sucursalInfo.OtrasSenas;
        if (sucursalInfo.IdProvincia != null && sucursalInfo.IdProvincia > 0)
            EProvincia = (byte) sucursalInfo.IdProvincia;
        if (sucursalInfo.IdCanton != null && sucursalInfo.IdCanton > 0)
            ECanton = (byte?) sucursalInfo.IdCanton;
        if (sucursalInfo != null && sucursalInfo.Distrito is not null && sucursalInfo.Distrito > 0)
            EDistrito = (byte?) sucursalInfo.Distrito;
    }
    /// <summary>
    /// Zeroes the database keys so the invoice and its children can be inserted again. Detail lines
    /// keep their own ids; only their discounts are reset.
    /// </summary>
    public void RemoveIds()
    {
        IdFactura = 0;
        OtroTextos.ToList().ForEach(x =>
        {
            x.IdFactura = 0;
            x.IdOtroTexto = 0;
        });
        FacturaOtrosCargos.ToList().ForEach(x =>
        {
            x.IdFactura = 0;
            x.IdFacturaOtrosCargos = 0;
        });
        FacturaReferencia.ToList().ForEach(x =>
        {
            x.IdFactura = 0;
        });
        MedioPagoFacturas.ToList().ForEach(x => {
            x.IdFactura = 0;
        });
        DetalleFacturas.ToList().ForEach(x =>
        {
            x.FacturaDescuentos.ToList().ForEach(i =>
            {
                i.IdFacturaDescuento = 0;
                i.IdFactura = 0;
            });
        });
        IdFacturaAnula = null;
        IdFacturaDevolucion = null;
        Clave = null;
        NumeroConsecutivo = null;
    }
    /// <summary>
    /// Copies every CopyValuesFrom field from a new, empty invoice, then empties the collections in
    /// place so outside references to them stay valid. The last four fields are set to empty or
    /// null explicitly.
    /// </summary>
    public void Clear()
    {
        FacturaDTO factura = new FacturaDTO();
        this.CopyValuesFrom(factura);
        DetalleFacturas.Clear();
        FacturaOtrosCargos.Clear();
        FacturaReferencia.Clear();
        OtroTextos.Clear();
        MedioPagoFacturas.Clear();
        CondicionVenta = "";
        IdMedioPago = "";
        Moneda = "";
        CodigoActividad = null;
    }

    /// <summary>
    /// Restores the document state from a cached/synced version while keeping the same object reference.
    /// </summary>
    public void RestoreFromCached(FacturaDTO? cached)
    {
        // A null cache leaves the current state untouched.
        if (cached == null) return;

        // 1. Copy all scalar/header properties
        this.CopyValuesFrom(cached);

        // 2. Replace detail collections (keeping the same collection instances)
        DetalleFacturas.Clear();
        // The cached child objects are added by reference, not copied, so later edits to either
        // invoice show up in both.
        if (cached.DetalleFacturas != null)
            foreach (var d in cached.DetalleFacturas) DetalleFacturas.Add(d);

        FacturaOtrosCargos.Clear();
        if (cached.FacturaOtrosCargos != null)
            foreach (var o in cached.FacturaOtrosCargos) FacturaOtrosCargos.Add(o);

        FacturaReferencia.Clear();
        if (cached.FacturaReferencia != null)
            foreach (var r in cached.FacturaReferencia) FacturaReferencia.Add(r);

        OtroTextos.Clear();
        if (cached.OtroTextos != null)
            foreach (var t in cached.OtroTextos) OtroTextos.Add(t);

        MedioPagoFacturas.Clear();
        if (cached.MedioPagoFacturas != null)
            foreach (var m in cached.MedioPagoFacturas) MedioPagoFacturas.Add(m);
    }

    /// <summary>
    /// Copies header fields only. Totals other than TotalComprobante and TotalIvadevuelto, and
    /// PlazoCredito, are not copied, so Clear and RestoreFromCached leave them as they were.
    /// </summary>
    private void CopyValuesFrom(FacturaDTO source)
    {
        IdFactura = source.IdFactura;
        IdContribuyente = source.IdContribuyente;
        Clave = source.Clave;
        NumeroConsecutivo = source.NumeroConsecutivo;
        IdFacturaAnula = source.IdFacturaAnula;
        IdFacturaDevolucion = source.IdFacturaDevolucion;
        IdFacturaOffline = source.IdFacturaOffline;
        IdFacturaProforma = source.IdFacturaProforma;
        FechaEmision = source.FechaEmision;
        FechaRegistro = source.FechaRegistro;
        ENombre = source.ENombre;
        EIdentificacionTipo = source.EIdentificacionTipo;
        EIdentificacionNumero = source.EIdentificacionNumero;
        ENombreComercial = source.ENombreComercial;
        EProvincia = source.EProvincia;
        ECanton = source.ECanton;
        EDistrito = source.EDistrito;
        EBarrio = source.EBarrio;
        EOtrasSenas = source.EOtrasSenas;
        ECodigoPais = source.ECodigoPais;
        ENumTelefono = source.ENumTelefono;
        EFaxCodigoPais = source.EFaxCodigoPais;
        EFaxNumTelefono = source.EFaxNumTelefono;
        ECorreoElectronico = source.ECorreoElectronico;
        ERegistroFiscal8707 = source.ERegistroFiscal8707;
        RNombre = source.RNombre;
        RIdentificacionTipo = source.RIdentificacionTipo;
        RIdentificacionNumero = source.RIdentificacionNumero;
        RIdentificacionExtranjero = source.RIdentificacionExtranjero;
        RNombreComercial = source.RNombreComercial;
        RProvincia = source.RProvincia;
        RCanton = source.RCanton;
        RDistrito = source.RDistrito;
        RBarrio = source.RBarrio;
        ROtrasSenas = source.ROtrasSenas;
        RCodigoPais = source.RCodigoPais;
        RNumTelefono = source.RNumTelefono;
        RFaxCodigoPais = source.RFaxCodigoPais;
        RFaxNumTelefono = source.RFaxNumTelefono;
        RCorreoElectronico = source.RCorreoElectronico;
        CodigoActividadReceptor = source.CodigoActividadReceptor;
        RcodigoJalvofen = source.RcodigoJalvofen;
        IdReceptor = source.IdReceptor;
        IdTipoDocumento = source.IdTipoDocumento;
        CondicionVenta = source.CondicionVenta;
        IdMedioPago = source.IdMedioPago;
        Moneda = source.Moneda;
        CodigoActividad = source.CodigoActividad;
        TipoCambio = source.TipoCambio;
        PlazoCreditoEnDias = source.PlazoCreditoEnDias;
        NotaCxc = source.NotaCxc;
        CondicionVentaOtros = source.CondicionVentaOtros;
        IdOrigenDocumento = source.IdOrigenDocumento;
        IdTipoPrecio = source.IdTipoPrecio;
        ComprobanteElectronico = source.ComprobanteElectronico;
        EsAgropecuario = source.EsAgropecuario;
        OtrasSenasExtranjero = source.OtrasSenasExtranjero;
        BypassCxcVencidas = source.BypassCxcVencidas;
        IdFacturaOriginalParaAnular = source.IdFacturaOriginalParaAnular;
        Estado = source.Estado;
        HaciendaEstado = source.HaciendaEstado;
        EmailEnviado = source.EmailEnviado;
        EmailRespuestaEnviado = source.EmailRespuestaEnviado;
        Eliminado = source.Eliminado;
        Sustituido = source.Sustituido;
        Cerrado = source.Cerrado;
        IdUsuario = source.IdUsuario;
        IdTerminal = source.IdTerminal;
        NombreTerminal = source.NombreTerminal;
        IdUsuarioVendedor = source.IdUsuarioVendedor;
        IdCierreCaja = source.IdCierreCaja;
        NombreUsuario = source.NombreUsuario;
        NombreVendedor = source.NombreVendedor;
        Sucursal = source.Sucursal;
        FacturaOffline = source.FacturaOffline;
        IdTipoPrecioTerminal = source.IdTipoPrecioTerminal;
        TotalComprobante = source.TotalComprobante;
        TotalIvadevuelto = source.TotalIvadevuelto;
    }

    /// <summary>
    /// Shallow copy: the copy and the original share all five collections.
    /// </summary>
    public FacturaDTO createCopy()
    {
        return (FacturaDTO)MemberwiseClone()!;
    }

    /// <summary>
    /// Only the detail lines are deep-cloned. The other collections are shared with the original.
    /// Estado is reset to 0 and HaciendaEstado to null, so the clone starts out unsent.
    /// </summary>
    public object Clone()
    {
        ICollection<DetalleFacturaDTO> detallesFactura = new List<DetalleFacturaDTO>();
        DetalleFacturas.ToList().ForEach(x =>
            detallesFactura.Add((DetalleFacturaDTO) x.Clone())
        );
        // If PlazoCreditoEnDias is null and PlazoCredito does not parse, plazoInt is 0 and the
        // clone gets 0 days.
        var plazoParsed = int.TryParse(PlazoCredito, out var plazoInt);
        return new FacturaDTO
        {
            IdFactura = this.IdFactura,
            IdTipoDocumento = this.IdTipoDocumento,
            Clave = this.Clave,
            NumeroConsecutivo = this.NumeroConsecutivo,
            FechaEmision = this.FechaEmision,
            ENombre = this.ENombre,
            EIdentificacionTipo = this.EIdentificacionTipo,
            EIdentificacionNumero = this.EIdentificacionNumero,
            ENombreComercial = this.ENombreComercial,
            EProvincia = this.EProvincia,
            ECanton = this.ECanton,
            EDistrito = this.EDistrito,
            EBarrio = this.EBarrio,
            EOtrasSenas = this.EOtrasSenas,
            ECodigoPais = this.ECodigoPais,
            ENumTelefono = this.ENumTelefono,
            EFaxCodigoPais = this.EFaxCodigoPais,
            EFaxNumTelefono = this.EFaxNumTelefono,
            ECorreoElectronico = this.ECorreoElectronico,
            RNombre = this.RNombre,
            RIdentificacionTipo = this.RIdentificacionTipo,
            RIdentificacionNumero = this.RIdentificacionNumero,
            RIdentificacionExtranjero = this.RIdentificacionExtranjero,
            RNombreComercial = this.RNombreComercial,
            RProvincia = this.RProvincia,
            RCanton = this.RCanton,
            RDistrito = this.RDistrito,
            RBarrio = this.RBarrio,
            ROtrasSenas = this.ROtrasSenas,
            RCodigoPais = this.RCodigoPais,
            RNumTelefono = this.RNumTelefono,
            RFaxCodigoPais = this.RFaxCodigoPais,
            RFaxNumTelefono = this.RFaxNumTelefono,
            RCorreoElectronico = this.RCorreoElectronico,
            CondicionVenta = this.CondicionVenta,
            PlazoCredito = this.PlazoCredito,
            Estado = 0,
            HaciendaEstado = null,
            Moneda = this.Moneda,
            TipoCambio = this.TipoCambio,
            TotalServGravados = this.TotalServGravados,
            TotalServExentos = this.TotalServExentos,
            TotalMercanciasGravadas = this.TotalMercanciasGravadas,
            TotalMercanciasExentas = this.TotalMercanciasExentas,
            TotalGravado = this.TotalGravado,
            TotalExento = this.TotalExento,
            TotalVenta = this.TotalVenta,
            TotalDescuentos = this.TotalDescuentos,
            TotalVentaNeta = this.TotalVentaNeta,
            TotalImpuesto = this.TotalImpuesto,
            TotalComprobante = this.TotalComprobante,
            EmailEnviado = this.EmailEnviado,
            FechaRegistro = this.FechaRegistro,
            EmailRespuestaEnviado = this.EmailRespuestaEnviado,
            Eliminado = this.Eliminado,
            CodigoActividad = this.CodigoActividad,
            OtrasSenasExtranjero = this.OtrasSenasExtranjero,
            TotalMercExonerada = this.TotalMercExonerada,
            TotalExonerado = this.TotalExonerado,
            TotalIvadevuelto = this.TotalIvadevuelto,
            TotalOtrosCargos = this.TotalOtrosCargos,
            Sucursal = this.Sucursal,
            Sustituido = this.Sustituido,
            Cerrado = this.Cerrado,
            IdUsuario = this.IdUsuario,
            IdTerminal = this.IdTerminal,
            NombreTerminal = this.NombreTerminal,
            DetalleFacturas = detallesFactura,
            FacturaOtrosCargos = this.FacturaOtrosCargos,
            FacturaReferencia = this.FacturaReferencia,
            OtroTextos = this.OtroTextos,
            MedioPagoFacturas = this.MedioPagoFacturas,
            IdMedioPago = this.IdMedioPago,
            PlazoCreditoEnDias = this.PlazoCreditoEnDias ?? plazoInt,
            IdReceptor = this.IdReceptor,
            ComprobanteElectronico = this.ComprobanteElectronico,
            CodigoActividadReceptor = this.CodigoActividadReceptor,
            CondicionVentaOtros = this.CondicionVentaOtros,
            ERegistroFiscal8707 = this.ERegistroFiscal8707,
            IdOrigenDocumento = this.IdOrigenDocumento,
            RcodigoJalvofen = this.RcodigoJalvofen,
            TotalMercNoSujeta = this.TotalMercNoSujeta,
            TotalNoSujeto = this.TotalNoSujeto,
            TotalServExonerado = this.TotalServExonerado,
            TotalServNoSujeto = this.TotalServNoSujeto,
            EsAgropecuario = this.EsAgropecuario
           
        };
    }
    public long IdFactura { get; set; }
    public int? IdContribuyente { get; set; }
    public string? Clave { get; set; }
    public DateTime? FechaEmision { get; set; }
    public string? ENombre { get; set; }
    public string? EIdentificacionTipo { get; set; }
    public string? EIdentificacionNumero { get; set; }
    public string? ENombreComercial { get; set; }
    public byte? EProvincia { get; set; }
    public byte? ECanton { get; set; }
    public byte? EDistrito { get; set; }
    public byte? EBarrio { get; set; }
    public string? EOtrasSenas { get; set; }
    public int? ECodigoPais { get; set; }
    public int? ENumTelefono { get; set; }
    public int? EFaxCodigoPais { get; set; }
    public int? EFaxNumTelefono { get; set; }
    public string? ECorreoElectronico { get; set; }
    public byte Estado { get; set; }
    public bool EmailEnviado { get; set; }
    public DateTime FechaRegistro { get; set; }
    public string? HaciendaEstado { get; set; }

    /// <summary>
    /// True cuando ya enviamos un correo confirmando recepción de la factura en Hacienda.
    /// </summary>
    public bool EmailRespuestaEnviado { get; set; }
    public bool Eliminado { get; set; }

    public string? OtrasSenasExtranjero { get; set; }
    /// <summary>
    /// Número de sucursal programado en pos 
    /// </summary>
    public string Sucursal { get; set; }

    /// <summary>
    /// Guarda si este documento fue reemplazado por Nota de Crédito
    /// </summary>
    public bool Sustituido { get; set; }

    /// <summary>
    /// True si esta factura ya se incluyó en un cierre de caja
    /// </summary>
    public bool Cerrado { get; set; }
    public int? IdUsuario { get; set; }
    public string? IdTerminal { get; set; }
    public string? NombreTerminal { get; set; }
    public int? IdUsuarioVendedor { get; set; }
    public int? IdCierreCaja { get; set; }
    public bool FacturaOffline { get; set; }

    /// <summary>
    /// Ids para diferentes referencias
    /// </summary>
    public long? IdFacturaAnula { get; set; }
    public long? IdFacturaDevolucion { get; set; }
    public virtual ICollection<DetalleFacturaDTO> DetalleFacturas { get; set; }
    public virtual  ICollection<FacturaOtrosCargosDTO> FacturaOtrosCargos { get; set; }
    public virtual ICollection<FacturaReferenciaDTO> FacturaReferencia { get; set; }
    public virtual ICollection<OtroTextoDTO> OtroTextos { get; set; }
    public virtual ICollection<MedioPagoFacturaDTO> MedioPagoFacturas { get; set; }
    public string? NombreUsuario { get; set; }
    public string? NombreVendedor { get; set; }
    public long? IdFacturaOffline { get; set; }
    public long? IdFacturaProforma { get; set; }
    /// <summary>
    /// true cuando se requiere que esta venta se bypassée las validaciones de cxc vencidas
    /// </summary>
    public bool BypassCxcVencidas { get; set; }
    /// <summary>
    /// Id de la factura que se usó primero, antes de cualquier ediciones que se hayan echo. Usada para el reporte de Bitacora de documentos 
    /// </summary>
    public long? IdFacturaOriginalParaAnular { get; set; }

    public override List<IDetalleDocumento> DetallesDocumento()
    {
        return DetalleFacturas.Select(x => (IDetalleDocumento) x).ToList();
    }

    public override List<DocumentoOtrosCargos> GetOtrosCargos()
    {
        return FacturaOtrosCargos.Select(x => (DocumentoOtrosCargos) x).ToList();
    }
    /// <summary>
    /// Works as a toggle: adds a 10% charge when none exists and removes the existing one
    /// otherwise. Every exception is only written to the console.
    /// </summary>
    public void AddImpuestoServicio()
    {
        try
        {
           

            var impuestoServicio = FacturaOtrosCargos?
                .Where(x=>x.TipoDocumento == IdTipoDocumentoImpuestoServicio)
                .FirstOrDefault();

            if (impuestoServicio == null)
            {

                impuestoServicio = new FacturaOtrosCargosDTO()
                {
                    TipoDocumento = IdTipoDocumentoImpuestoServicio,
                    Porcentaje = 10m,
                    Detalle = "Impuesto de servicio 10%",
                    MontoCargo = TotalVentaNeta * 0.10m,

                };
                AddOtrosCargos(impuestoServicio);
            }
            else
            {
                // Removes only the first matching charge. This is a no-op when FacturaOtrosCargos
                // is null, because the lookup then yields null and the add branch runs.
                this.FacturaOtrosCargos.Remove(impuestoServicio);
            }
            RecalcularTotales();
        }
        catch (Exception ex)
        {
            Console.WriteLine( ex.Message);
        }
    }

    public bool ImpuestoServicioActive()
    {
        var impuestoServicio = FacturaOtrosCargos?
                .Where(x => x.TipoDocumento == IdTipoDocumentoImpuestoServicio)
                .FirstOrDefault();

        return impuestoServicio != null;
    }

    public void AddOtrosCargos(FacturaOtrosCargosDTO otroCargo)
    {
        // Creates the collection on demand, because the setter allows null.
        if (this.FacturaOtrosCargos == null) {
            this.FacturaOtrosCargos = new List<FacturaOtrosCargosDTO>();
        }
        this.FacturaOtrosCargos.Add(otroCargo);
    }

    public string ToJson()
    {
         return JsonSerializer.Serialize(this);
    }

    /// <summary>
    /// Merges lines that share product, description, unit price, the first tax rate and the
    /// discount percentage. The merged line is a clone of the group's first line, with quantities,
    /// boxes and tax amounts summed.
    /// </summary>
    public void MergeLinesWithSameProduct()
    {

        var lineasAgrupadas = DetalleFacturas
            .GroupBy(x => new
            {
                x.CodigoProducto,
                x.Detalle,
                x.PrecioUnitario,
                IVA = x.ImpuestoFacturas.FirstOrDefault()?.Tarifa ?? 0,
                DiscountPercentage = x.GetDiscountPercentage()
            })
        
            .Select(g =>
            {
                var first = g.First();
                var lineaFusionada = (DetalleFacturaDTO)first.Clone();

                lineaFusionada.Cantidad = g.Sum(x => x.Cantidad);
                lineaFusionada.Cajas = g.Sum(x => x.Cajas ?? 0);

                if (first.ImpuestoFacturas.Any()) {
                    var mainTax = first.ImpuestoFacturas.First();
                    // This value is read but never used.
                    var subtotalTotal = lineaFusionada.SubTotal;
                    var montoTotalIva = g
                            .SelectMany(x => x.ImpuestoFacturas)
                            .Sum(x => x.Monto ?? 0m);
                    var exoneracionMonto = g.SelectMany(x => x.ImpuestoFacturas)
                        .Sum(x => x.MontoExoneracion ?? 0m);
                    // The group is reduced to one tax entry taken from the first line's first tax,
                    // with summed amounts. Any other tax types on the lines are folded into this
                    // single entry.
                    lineaFusionada.ImpuestoFacturas = new List<ImpuestoFacturaDTO>
                    {
                        new ()
                        {
                            Codigo = mainTax.Codigo,
                            CodigoTarifa = mainTax.CodigoTarifa,
                            Tarifa = mainTax.Tarifa,
                            Monto = montoTotalIva,
                            MontoExoneracion = exoneracionMonto,
                            PorcentajeExoneracion = mainTax.PorcentajeExoneracion,
                            TipoDocumento = mainTax.TipoDocumento
                        }
                    };
                }
                return lineaFusionada;
            })
            .ToList();
        // Replaces the collection with a List and drops the original line objects.
        this.DetalleFacturas = lineasAgrupadas;
    }

    public override List<MedioPagoDocumento> MediosDePago()
    {
        return MedioPagoFacturas.Select(x => (MedioPagoDocumento) x).ToList();
    }

    /// <summary>
    /// Replaces any existing payment methods with just this one.
    /// </summary>
    public override void SetMedioPago (string IdMedioPago) {
        this.MedioPagoFacturas = new List<MedioPagoFacturaDTO>() {
            new MedioPagoFacturaDTO() {
                IdMedioPago = IdMedioPago,
            }
        };
    }
}
