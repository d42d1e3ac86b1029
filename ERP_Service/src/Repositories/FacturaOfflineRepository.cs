/*
 * Keeps invoices made offline in local tables until they are uploaded. SaveDocument turns an
 * incoming FacturaDTO into a FacturaOffline row with its detail lines, flattening nested lists
 * into JSON text columns. ListSync reads unsent rows back a page at a time and rebuilds DTOs from
 * them. The four DocumentConverter overloads, chosen by argument type, map a DTO to an entity and
 * back, each with a matching overload for detail lines. MarkAsSent sets the flag that drops a
 * document from ListSync, and DeleteDocument removes the row entirely.
 */
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Entities;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using Microsoft.EntityFrameworkCore;
using ERP_Frontend.Shared;
using System.Web;
using System.Text.Json.Serialization;
using System.Text.Json;

namespace ERP_Service.Repositories
{
    public class FacturaOfflineRepository : IFacturaOfflineRepository
    {
        protected readonly AppDbContext _context;

        public FacturaOfflineRepository(AppDbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Looks the row up by id; it returns false when no row is found, and otherwise removes it
        /// and saves at once.
        /// </summary>
        public bool DeleteDocument(long IdFacturaOffline)
        {
            FacturaOffline? documentToBeDeleted = _context.FacturaOffline.FirstOrDefault(x => x.IdFacturaOffline == IdFacturaOffline);
            if (documentToBeDeleted == null) return false;
            _context.FacturaOffline.Remove(documentToBeDeleted);
            _context.SaveChanges();
            return true;
        }

        /// <summary>
        /// Sets EnviadoAlAPI, which the ListSync filter excludes, so a marked document is not
        /// returned again; false means no row had this id.
        /// </summary>
        public bool MarkAsSent(long IdFacturaOffline)
        {
            FacturaOffline? document = _context.FacturaOffline.FirstOrDefault(x => x.IdFacturaOffline == IdFacturaOffline);
            if (document == null) return false;
            document.EnviadoAlAPI = true;
            _context.SaveChanges();
            return true;
        }

        public List<FacturaDTO> ListSync(int IdContribuyente, int page)
        {
            int pageSize = 50;
            // Pages are numbered from 1 with 50 rows each: page 1 skips 0 rows, while page 3 skips
            // 100 and returns rows 101 to 150.
            int skippedRows = pageSize * (page - 1);
            // The query keeps only this taxpayer's documents not yet flagged as sent. Include
            // loads the detail lines that the converter maps, and ordering by id gives each row a
            // fixed place in the page sequence.
            List<FacturaOffline> documents = _context.FacturaOffline.Include(x => x.DetalleFacturas)
                .Where(x => x.IdContribuyente == IdContribuyente && !x.EnviadoAlAPI)
                .OrderBy(x => x.IdFacturaOffline).Skip(skippedRows).Take(pageSize)
                .ToList();
            List<FacturaDTO> documentsDto = new List<FacturaDTO>();
            // A page past the last matching row yields an empty list.
            foreach (var document in documents)
            {
                documentsDto.Add(DocumentConverter(document));
            }
            return documentsDto;
        }

        public bool SaveDocument(FacturaDTO document)
        {
            FacturaOffline facturaOffline = DocumentConverter(document);
            // The flag is forced to false after conversion, so every newly saved document is
            // picked up by ListSync.
            facturaOffline.EnviadoAlAPI = false;
            _context.FacturaOffline.Add(facturaOffline);
            // True when SaveChanges reports at least one written row.
            return _context.SaveChanges() > 0;
        }

        public bool UpdateError(long IdFacturaOffline, string error)
        {
            FacturaOffline? document = _context.FacturaOffline.FirstOrDefault(x => x.IdFacturaOffline == IdFacturaOffline);
            if (document == null) return false;
            document.UltimoError = error;
            _context.SaveChanges();
            return true;
        }

        public bool ClearError(long IdFacturaOffline)
        {
            return UpdateError(IdFacturaOffline, null);
        }

        /// <summary>
        /// Lists this taxpayer's unsent documents, newest first, filtered by the emission date range
        /// (both days included) and by the search text on the receiver's name or id number.
        /// </summary>
        public PaginationResponse<FacturaOfflineDTO> ListPendingPaginated(int IdContribuyente, FacturaOfflinePaginationRequest paginationRequest)
        {
            var pending = _context.FacturaOffline.Where(x => x.IdContribuyente == IdContribuyente && !x.EnviadoAlAPI);
            var query = pending;
            if (paginationRequest.startDate.HasValue)
                query = query.Where(x => x.FechaEmision >= paginationRequest.startDate.Value.Date);
            if (paginationRequest.endDate.HasValue)
                query = query.Where(x => x.FechaEmision < paginationRequest.endDate.Value.Date.AddDays(1));
            var search = paginationRequest.search?.value;
            if (!string.IsNullOrEmpty(search))
                query = query.Where(x => x.RNombre.Contains(search) || x.RIdentificacionNumero.Contains(search));

            return new PaginationResponse<FacturaOfflineDTO>
            {
                draw = paginationRequest.draw,
                recordsTotal = pending.Count(),
                recordsFiltered = query.Count(),
                data = query.OrderByDescending(x => x.IdFacturaOffline)
                    .Skip(paginationRequest.start ?? 0).Take(paginationRequest.length ?? 10)
                    .Select(x => new FacturaOfflineDTO
                    {
                        IdFacturaOffline = x.IdFacturaOffline,
                        FechaEmision = x.FechaEmision,
                        RNombre = x.RNombre,
                        RIdentificacionNumero = x.RIdentificacionNumero,
                        TotalComprobante = x.TotalComprobante,
                        Moneda = x.Moneda,
                        UltimoError = x.UltimoError
                    }).ToList()
            };
        }

        

        /// <summary>
        /// Copies the DTO field by field, but sets some values instead of copying them: Cerrado,
        /// Eliminado and EmailEnviado start as false, both dates become the current local time, and
        /// a null Clave or NumeroConsecutivo becomes an empty string. IdFacturaOffline is left at 0
        /// rather than taken from the DTO, and DetalleFacturas.ToList() gives the argument the List
        /// type that selects the detail-line overload.
        /// </summary>
        private FacturaOffline DocumentConverter(FacturaDTO document)
        {
            FacturaOffline facturaOffline = new FacturaOffline
            {
                IdFacturaOffline = 0,
                IdContribuyente = document.IdContribuyente,
                Cerrado = false,
                Clave = document.Clave ?? "",
                CodigoActividad = document.CodigoActividad,
                ComprobanteElectronico = document.ComprobanteElectronico,
                CondicionVenta = document.CondicionVenta,
                EBarrio = document.EBarrio,
                ECanton = document.ECanton,
                ECodigoPais = document.ECodigoPais,
                ECorreoElectronico = document.ECorreoElectronico,
                EDistrito = document.EDistrito,
                EFaxCodigoPais = document.EFaxCodigoPais,
                EFaxNumTelefono = document.EFaxNumTelefono,
                EIdentificacionNumero = document.EIdentificacionNumero,
                EIdentificacionTipo = document.EIdentificacionTipo,
                Eliminado = false,
                EmailEnviado = false,
                EmailRespuestaEnviado = document.EmailRespuestaEnviado,
                ENombre = document.ENombre,
                ENombreComercial = document.ENombreComercial,
                ENumTelefono = document.ENumTelefono,
                EOtrasSenas = document.EOtrasSenas,
                EProvincia = document.EProvincia,
                Estado = document.Estado,
                FechaEmision = DateTime.Now,
                FechaRegistro = DateTime.Now,
                HaciendaEstado = document.HaciendaEstado,
                IdTerminal = document.IdTerminal,
                IdTipoDocumento = document.IdTipoDocumento,
                IdUsuario = document.IdUsuario,
                Moneda = document.Moneda,
                NumeroConsecutivo = document.NumeroConsecutivo ?? "",
                OtrasSenasExtranjero = document.OtrasSenasExtranjero,
                PlazoCredito = document.PlazoCredito,
                RBarrio = byte.TryParse(document.RBarrio, out var barrio) ? barrio : (byte?)null,
                RCanton = document.RCanton,
                RCodigoPais = document.RCodigoPais,
                RCorreoElectronico = document.RCorreoElectronico,
                RDistrito = document.RDistrito,
                RFaxCodigoPais = document.RFaxCodigoPais,
                RFaxNumTelefono = document.RFaxNumTelefono,
                RIdentificacionExtranjero = document.RIdentificacionExtranjero,
                RIdentificacionNumero = document.RIdentificacionNumero,
                RIdentificacionTipo = document.RIdentificacionTipo,
                RNombre = document.RNombre,
                RNombreComercial = document.RNombreComercial,
                RNumTelefono = document.RNumTelefono,
                ROtrasSenas = document.ROtrasSenas,
                RProvincia = document.RProvincia,
                Sucursal = document.Sucursal,
                Sustituido = document.Sustituido,
                TipoCambio = document.TipoCambio,
                TotalComprobante = document.TotalComprobante,
                TotalDescuentos = document.TotalDescuentos,
                TotalExento = document.TotalExento,
                TotalExonerado = document.TotalExonerado,
                TotalGravado = document.TotalGravado,
                TotalImpuesto = document.TotalImpuesto,
                TotalIvadevuelto = document.TotalIvadevuelto,
                TotalMercanciasExentas = document.TotalMercanciasExentas,
                TotalMercanciasGravadas = document.TotalMercanciasGravadas,
                TotalMercExonerada = document.TotalMercExonerada,
                TotalOtrosCargos = document.TotalOtrosCargos,
                TotalServExentos = document.TotalServExentos,
                TotalServExonerado = document.TotalServExonerado,
                TotalServGravados = document.TotalServGravados,
                TotalVenta = document.TotalVenta,
                TotalVentaNeta = document.TotalVentaNeta,
                IdMedioPago = document.IdMedioPago,
                IdReceptor = document.IdReceptor,
                // Arrays serializados a JSON
                DetalleFacturas = DocumentConverter(document.DetalleFacturas.ToList()),
                FacturaOtrosCargoJSON = convertToJSON(document.FacturaOtrosCargos),
                FacturaReferenciaJSON = convertToJSON(document.FacturaReferencia),
                MedioPagoFacturaJSON = convertToJSON(document.MedioPagoFacturas),
                OtroTextoJSON = convertToJSON(document.OtroTextos)
            };
            // The detail rows hang off the DetalleFacturas navigation, so EF Core inserts them
            // together with the parent in the same SaveChanges.
            return facturaOffline;
        }

        /// <summary>
        /// Nested lists on each line become JSON text through convertToJSON; a null list is stored
        /// as the text null and reads back as an empty list.
        /// </summary>
        private List<DetalleFacturaOffline> DocumentConverter(List<DetalleFacturaDTO> detalleDocumento)
        {
            List<DetalleFacturaOffline> detalle = new List<DetalleFacturaOffline>();
            short index = 0;
            foreach (DetalleFacturaDTO documentDetail in detalleDocumento)
            {
                // Incrementing before the add numbers the lines from 1 in input order, so three
                // lines get 1, 2 and 3; any line number on the DTO is not used.
                index++;
                detalle.Add(new DetalleFacturaOffline
                {
                    IdFacturaOffline = 0,
                    NumeroLinea = index,
                    BaseImponible = documentDetail.BaseImponible,
                    Cantidad = documentDetail.Cantidad,
                    Codigo = documentDetail.Codigo,
                    CodigoProducto = documentDetail.CodigoProducto,
                    Detalle = documentDetail.Detalle,
                    ImpuestoNeto = documentDetail.ImpuestoNeto,
                    MontoDescuento = documentDetail.MontoDescuento,
                    MontoTotal = documentDetail.MontoTotal,
                    MontoTotalLinea = documentDetail.MontoTotalLinea,
                    NaturalezaDescuento = documentDetail.NaturalezaDescuento,
                    PartidaArancelaria = documentDetail.PartidaArancelaria,
                    PrecioUnitario = documentDetail.PrecioUnitario,
                    SubTotal = documentDetail.SubTotal,
                    UnidadMedida = documentDetail.UnidadMedida,
                    UnidadMedidaComercial = documentDetail.UnidadMedidaComercial,
                    DetalleFacturaCodigoJSON = convertToJSON(documentDetail.DetalleFacturaCodigos),
                    FacturaDescuentoJSON = convertToJSON(documentDetail.FacturaDescuentos),
                    ImpuestoFacturaJSON = convertToJSON(documentDetail.ImpuestoFacturas),
                    DetalleSurtidos = documentDetail.DetalleSurtidos
                });
            }
            return detalle;
        }



        /// <summary>
        /// Rebuilds a FacturaDTO from a stored row. Values are copied back as stored, with defaults
        /// only where the row can be empty: a null ComprobanteElectronico becomes true, a null
        /// NumeroConsecutivo becomes an empty string, and any JSON column holding null decodes to
        /// an empty list.
        /// </summary>
        private FacturaDTO DocumentConverter(FacturaOffline facturaOffline)
        {
            // Para convertir días a numero
            int plazoCreditoEnDias = 0;
            // PlazoCreditoEnDias is parsed only when CondicionVenta is "02". The text "30" gives
            // 30, while text that is not a whole number leaves 0 because TryParse fails, and every
            // other sale condition also yields 0.
            if (facturaOffline.CondicionVenta == "02")
            {
                // El campo plazoCredito viene en formato de días
                int.TryParse(facturaOffline.PlazoCredito, out plazoCreditoEnDias);
            }
            // IdFacturaOffline is carried over so the caller can later pass it to MarkAsSent or
            // DeleteDocument.
            FacturaDTO documento = new FacturaDTO
            {
                IdFacturaOffline = facturaOffline.IdFacturaOffline,
                Cerrado = facturaOffline.Cerrado,
                Clave = facturaOffline.Clave,
                CodigoActividad = facturaOffline.CodigoActividad,
                ComprobanteElectronico = facturaOffline.ComprobanteElectronico ?? true,
                CondicionVenta = facturaOffline.CondicionVenta,
                EBarrio = facturaOffline.EBarrio,
                ECanton = facturaOffline.ECanton,
                ECodigoPais = facturaOffline.ECodigoPais,
                ECorreoElectronico = facturaOffline.ECorreoElectronico,
                EDistrito = facturaOffline.EDistrito,
                EFaxCodigoPais = facturaOffline.EFaxCodigoPais,
                EFaxNumTelefono = facturaOffline.EFaxNumTelefono,
                EIdentificacionNumero = facturaOffline.EIdentificacionNumero,
                EIdentificacionTipo = facturaOffline.EIdentificacionTipo,
                Eliminado = facturaOffline.Eliminado,
                EmailEnviado = facturaOffline.EmailEnviado,
                EmailRespuestaEnviado = facturaOffline.EmailRespuestaEnviado,
                ENombre = facturaOffline.ENombre,
                ENombreComercial = facturaOffline.ENombreComercial,
                ENumTelefono = facturaOffline.ENumTelefono,
                EOtrasSenas = facturaOffline.EOtrasSenas,
                EProvincia = facturaOffline.EProvincia,
                Estado = facturaOffline.Estado,
                FechaEmision = facturaOffline.FechaEmision,
                FechaRegistro = facturaOffline.FechaRegistro,
                HaciendaEstado = facturaOffline.HaciendaEstado,
                IdTerminal = facturaOffline.IdTerminal,
                IdTipoDocumento = facturaOffline.IdTipoDocumento,
                IdUsuario = facturaOffline.IdUsuario,
                Moneda = facturaOffline.Moneda,
                NumeroConsecutivo = facturaOffline.NumeroConsecutivo ?? "",
                OtrasSenasExtranjero = facturaOffline.OtrasSenasExtranjero,
                PlazoCredito = facturaOffline.PlazoCredito,
                PlazoCreditoEnDias = plazoCreditoEnDias,
                RBarrio = facturaOffline.RBarrio?.ToString(),
                RCanton = facturaOffline.RCanton,
                RCodigoPais = facturaOffline.RCodigoPais,
                RCorreoElectronico = facturaOffline.RCorreoElectronico,
                RDistrito = facturaOffline.RDistrito,
                RFaxCodigoPais = facturaOffline.RFaxCodigoPais,
                RFaxNumTelefono = facturaOffline.RFaxNumTelefono,
                RIdentificacionExtranjero = facturaOffline.RIdentificacionExtranjero,
                RIdentificacionNumero = facturaOffline.RIdentificacionNumero,
                RIdentificacionTipo = facturaOffline.RIdentificacionTipo,
                RNombre = facturaOffline.RNombre,
                RNombreComercial = facturaOffline.RNombreComercial,
                RNumTelefono = facturaOffline.RNumTelefono,
                ROtrasSenas = facturaOffline.ROtrasSenas,
                RProvincia = facturaOffline.RProvincia,
                Sucursal = facturaOffline.Sucursal,
                Sustituido = facturaOffline.Sustituido,
                TipoCambio = facturaOffline.TipoCambio,
                TotalComprobante = facturaOffline.TotalComprobante,
                TotalDescuentos = facturaOffline.TotalDescuentos,
                TotalExento = facturaOffline.TotalExento,
                TotalExonerado = facturaOffline.TotalExonerado,
                TotalGravado = facturaOffline.TotalGravado,
                TotalImpuesto = facturaOffline.TotalImpuesto,
                TotalIvadevuelto = facturaOffline.TotalIvadevuelto,
                TotalMercanciasExentas = facturaOffline.TotalMercanciasExentas,
                TotalMercanciasGravadas = facturaOffline.TotalMercanciasGravadas,
                TotalMercExonerada = facturaOffline.TotalMercExonerada,
                TotalOtrosCargos = facturaOffline.TotalOtrosCargos,
                TotalServExentos = facturaOffline.TotalServExentos,
                TotalServExonerado = facturaOffline.TotalServExonerado,
                TotalServGravados = facturaOffline.TotalServGravados,
                TotalVenta = facturaOffline.TotalVenta,
                TotalVentaNeta = facturaOffline.TotalVentaNeta,
                DetalleFacturas = DocumentConverter(facturaOffline.DetalleFacturas.ToList()),
                IdReceptor = facturaOffline.IdReceptor,
                IdMedioPago = facturaOffline.IdMedioPago,
                FacturaOtrosCargos = DeserializeJSON<List<FacturaOtrosCargosDTO>>(facturaOffline.FacturaOtrosCargoJSON) ?? new List<FacturaOtrosCargosDTO>(),
                FacturaReferencia = DeserializeJSON<List<FacturaReferenciaDTO>>(facturaOffline.FacturaReferenciaJSON) ?? new List<FacturaReferenciaDTO>(),
                MedioPagoFacturas = DeserializeJSON<List<MedioPagoFacturaDTO>>(facturaOffline.MedioPagoFacturaJSON) ?? new List<MedioPagoFacturaDTO>(),
                OtroTextos = DeserializeJSON<List<OtroTextoDTO>>(facturaOffline.OtroTextoJSON) ?? new List<OtroTextoDTO>()
            };
            return documento;
        }

        /// <summary>
        /// Maps stored lines back to DTOs in the order the loaded collection holds them, keeping
        /// each stored NumeroLinea. The three JSON columns become lists, with an empty list where
        /// the text is null.
        /// </summary>
        private List<DetalleFacturaDTO> DocumentConverter(List<DetalleFacturaOffline> detalleDocumento)
        {
            List<DetalleFacturaDTO> detalle = new List<DetalleFacturaDTO>();
            foreach (DetalleFacturaOffline documentDetail in detalleDocumento)
            {
                detalle.Add(new DetalleFacturaDTO
                {
                    BaseImponible = documentDetail.BaseImponible,
                    Cantidad = documentDetail.Cantidad,
                    Codigo = documentDetail.Codigo,
                    CodigoProducto = documentDetail.CodigoProducto,
                    Detalle = documentDetail.Detalle,
                    ImpuestoNeto = documentDetail.ImpuestoNeto,
                    MontoTotal = documentDetail.MontoTotal,
                    MontoTotalLinea = documentDetail.MontoTotalLinea,
                    NaturalezaDescuento = documentDetail.NaturalezaDescuento,
                    NumeroLinea = documentDetail.NumeroLinea,
                    PartidaArancelaria = documentDetail.PartidaArancelaria,
                    PrecioUnitario = documentDetail.PrecioUnitario,
                    SubTotal = documentDetail.SubTotal,
                    UnidadMedida = documentDetail.UnidadMedida,
                    UnidadMedidaComercial = documentDetail.UnidadMedidaComercial,
                    ImpuestoFacturas = DeserializeJSON<List<ImpuestoFacturaDTO>>(documentDetail.ImpuestoFacturaJSON) ?? new List<ImpuestoFacturaDTO>(),
                    DetalleFacturaCodigos = DeserializeJSON<List<DetalleFacturaCodigoDTO>>(documentDetail.DetalleFacturaCodigoJSON) ?? new List<DetalleFacturaCodigoDTO>(),
                    FacturaDescuentos = DeserializeJSON<List<FacturaDescuentoDTO>>(documentDetail.FacturaDescuentoJSON) ?? new List<FacturaDescuentoDTO>(),
                    DetalleSurtidos = documentDetail.DetalleSurtidos
                });
            }
            return detalle;
        }


        
        /// <summary>
        /// Serializes any value with fresh options on each call. IgnoreCycles writes null in place
        /// of a reference that would loop back to an object already being written, instead of
        /// throwing. A null value itself yields the text null.
        /// </summary>
        private string convertToJSON<TValue>(TValue value)
        {
            var options = new JsonSerializerOptions
            {
                ReferenceHandler = ReferenceHandler.IgnoreCycles,
            };
            return System.Text.Json.JsonSerializer.Serialize(value, options);
        }

        /// <summary>
        /// Returns null for the list types used here when the text is the JSON literal null, which
        /// is why every caller adds ?? with an empty list. A null string argument makes Deserialize
        /// throw ArgumentNullException and malformed text throws JsonException, so stored columns
        /// must hold valid JSON.
        /// </summary>
        private TValue? DeserializeJSON<TValue>(string value)
        {
            var options = new JsonSerializerOptions
            {
                ReferenceHandler = ReferenceHandler.IgnoreCycles,
            };
            return System.Text.Json.JsonSerializer.Deserialize<TValue>(value, options);
        }
    }
}
