/*
 * Converts between the stored offline pro-forma record and its DTO in both directions. ToDTO maps
 * the header with AutoMapper and then overrides several fields. It unpacks the JSON text columns
 * through DeserializeJSON and rebuilds line items in MapDetalleToDTO, and only when asked does it
 * read catalogue tables through PopularDatosPresentaciones. ToOffline copies header fields by
 * hand, and MapDetalleToOffline renumbers lines and packs each line's child collections through
 * SerializeToJSON. Both JSON helpers register the same pair of custom boolean converters, so
 * values written on one side read back on the other.
 */
using AutoMapper;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.UI.Interfaces;
using ERP_Service.Model;
using Microsoft.EntityFrameworkCore;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ERP_Service.Helpers
{
    /// <summary>
    /// Holds no per-call state beyond the injected mapper and database context, so one instance can
    /// convert any number of documents in either direction.
    /// </summary>
    public class FacturaProformaMapper
    {
        /// <summary>
        /// Used only for the header in ToDTO; every other field is copied by hand in this class.
        /// </summary>
        private readonly IMapper _mapper;
        /// <summary>
        /// Read only by PopularDatosPresentaciones, which queries with AsNoTracking so no entities
        /// are attached to the context.
        /// </summary>
        private readonly AppDbContext _context;

        public FacturaProformaMapper(IMapper mapper, AppDbContext context)
        {
            _mapper = mapper;
            _context = context;
        }

        /// <summary>
        /// Builds a DTO from an offline record, which must have a non-null DetalleFacturaProformas
        /// collection. Presentation names and options are filled in only when incluirPresentaciones
        /// is true, which costs up to two database queries.
        /// </summary>
        public FacturaProformaDTO ToDTO(FacturaProformaOffline facturaOffline, bool incluirPresentaciones = false)
        {
            // Starts at 0, so a null, empty or non-numeric credit term yields 0 days. For example,
            // "30" gives 30, while "30 días" fails TryParse and also leaves 0.
            var plazoCreditoEnDias = 0;

            if (!string.IsNullOrEmpty(facturaOffline.PlazoCredito))
            {
                int.TryParse(facturaOffline.PlazoCredito, out plazoCreditoEnDias);
            }
            // The fields set after this call replace whatever the mapping profile produced for
            // them.
            var facturaProformaDTO = _mapper.Map<FacturaProformaDTO>(facturaOffline);
            facturaProformaDTO.IdFacturaProforma = facturaOffline.IdFacturaProformaOffline;
            // Estado and IdMedioPago are always set to these fixed values, whatever the stored
            // record holds.
            facturaProformaDTO.Estado = 1;
            facturaProformaDTO.PlazoCreditoEnDias = plazoCreditoEnDias;
            facturaProformaDTO.IdMedioPago = "01";
            // Line items are rebuilt by hand rather than by AutoMapper, so that each line's JSON
            // columns get unpacked.
            facturaProformaDTO.DetalleFacturaProformas = MapDetalleToDTO(facturaOffline.DetalleFacturaProformas.ToList());
            // A null or blank JSON column becomes an empty list, so these collections are never
            // null. Malformed JSON throws the wrapped JsonException from DeserializeJSON.
            facturaProformaDTO.FacturaProformaOtrosCargos = DeserializeJSON<List<FacturaProformaOtrosCargosDTO>>(facturaOffline.OtrosCargoJSON) ?? new List<FacturaProformaOtrosCargosDTO>();
            facturaProformaDTO.FacturaProformaReferencia = DeserializeJSON<List<FacturaProformaReferenciaDTO>>(facturaOffline.ReferenciaJSON) ?? new List<FacturaProformaReferenciaDTO>();
            facturaProformaDTO.MedioPagoFacturaProformas = DeserializeJSON<List<MedioPagoFacturaProformaDTO>>(facturaOffline.MedioPagoJSON) ?? new List<MedioPagoFacturaProformaDTO>();
            facturaProformaDTO.FacturaProformaOtroTextos = DeserializeJSON<List<FacturaProformaOtroTextoDTO>>(facturaOffline.OtroTextoJSON) ?? new List<FacturaProformaOtroTextoDTO>();
            // A null flag in the stored record becomes false.
            facturaProformaDTO.EsAgropecuario = facturaOffline.EsAgropecuario.GetValueOrDefault();

            // Si se solicitan presentaciones, popular los datos necesarios
            if (incluirPresentaciones)
            {
                // Runs after the lines are mapped, because it reads IdProducto and IdPresentacion
                // from the DTO lines and changes those same objects in place.
                PopularDatosPresentaciones(facturaProformaDTO.DetalleFacturaProformas);
            }

            return facturaProformaDTO;
        }

        /// <summary>
        /// Popula los nombres de presentaciones y presentaciones disponibles para los detalles
        /// </summary>
        private void PopularDatosPresentaciones(ICollection<DetalleFacturaProformaDTO> detalles)
        {
            // Nothing is queried for a null or empty collection.
            if (detalles == null || !detalles.Any()) return;

            // Obtener IDs de productos únicos
            var idProductos = detalles
                .Where(d => d.IdProducto != null && d.IdProducto > 0)
                .Select(d => d.IdProducto!.Value)
                .Distinct()
                .ToList();

            // Obtener IDs de presentaciones únicos usadas
            var idsPresentacionesUsadas = detalles
                .Where(d => d.IdPresentacion != null)
                .Select(d => d.IdPresentacion!.Value)
                .Distinct()
                .ToList();

            // Returns before any query when no line has a positive IdProducto. In that case no
            // line gets NombrePresentacion or PresentacionesDisponibles set, even a line that
            // carries an IdPresentacion.
            if (!idProductos.Any()) return;

            // Obtener todas las presentaciones usadas de una vez (optimización)
            var presentacionesUsadas = new Dictionary<int, string>();
            // When no line uses a presentation, the query is skipped and the empty dictionary
            // makes every name lookup below miss.
            if (idsPresentacionesUsadas.Any())
            {
                // One query fetches all names used, keyed by IdPresentacion, instead of one query
                // per line.
                presentacionesUsadas = _context.PresentacionProducto
                    .AsNoTracking()
                    .Where(p => idsPresentacionesUsadas.Contains(p.IdPresentacion))
                    .ToDictionary(p => p.IdPresentacion, p => p.Nombre);
            }

            // Obtener todas las presentaciones de estos productos de una vez
            var todasLasPresentaciones = _context.ProductoPresentacion
                .AsNoTracking()
                .Include(pp => pp.IdPresentacionNavigation)
                .Where(pp => idProductos.Contains(pp.IdProducto) && pp.Activo)
                .GroupBy(pp => pp.IdProducto)
                .ToDictionary(
                    g => g.Key,
                    g => g.Select(pp => new ProductoPresentacionDTO
                    {
                        IdProductoPresentacion = pp.IdProductoPresentacion,
                        IdProducto = pp.IdProducto,
                        IdPresentacion = pp.IdPresentacion,
                        CantidadUnidades = pp.CantidadUnidades,
                        PrecioOverride = pp.PrecioOverride,
                        NombrePresentacion = pp.IdPresentacionNavigation?.Nombre ?? "Presentación"
                    }).ToList()
                );

            // Asignar los datos a cada detalle
            foreach (var detalle in detalles)
            {
                // Establecer el nombre de la presentación
                if (detalle.IdPresentacion != null && presentacionesUsadas.TryGetValue(detalle.IdPresentacion.Value, out var nombrePresentacion))
                {
                    // Set only on a hit; a line whose presentation is not found keeps whatever
                    // name it already had.
                    detalle.NombrePresentacion = nombrePresentacion;
                }

                // Establecer las presentaciones disponibles
                if (detalle.IdProducto != null && todasLasPresentaciones.TryGetValue(detalle.IdProducto.Value, out var presentacionesDisponibles))
                {
                    // Comes from a single query of active ProductoPresentacion rows grouped by
                    // product, with "Presentación" used when the row has no linked presentation
                    // name. Lines for the same product receive the same list instance, so changing
                    // one line's list changes the others.
                    detalle.PresentacionesDisponibles = presentacionesDisponibles;
                }
                else
                {
                    // A product with no active presentations, or a line with no product, gets an
                    // empty list rather than null.
                    detalle.PresentacionesDisponibles = new List<ProductoPresentacionDTO>();
                }
            }
        }

        /// <summary>
        /// Builds a new offline record ready to insert. The header key and every line key are 0,
        /// and FechaRegistro is the local time of conversion rather than a value from the DTO.
        /// </summary>
        public FacturaProformaOffline ToOffline(FacturaProformaDTO document)
        {
            // Numbers the references 1, 2, 3… in collection order; ReferenciaJSON below serializes
            // these same elements.
            short cnt = 1;
            document.FacturaProformaReferencia.ToList().ForEach(x => x.NumeroInterno = cnt++);

            var facturaProformaOffline = new FacturaProformaOffline
            {
                IdFacturaProformaOffline = 0,
                IdContribuyente = document.IdContribuyente,
                CodigoActividad = document.CodigoActividad,
                CondicionVenta = document.CondicionVenta,
                Eliminado = false,
                FechaRegistro = DateTime.Now,
                IdTerminal = document.IdTerminal,
                IdUsuario = document.IdUsuario.GetValueOrDefault(),
                Moneda = document.Moneda
            };

            // A missing consecutive number is stored as an empty string, never null.
            facturaProformaOffline.NumeroConsecutivo = document.NumeroConsecutivo ?? "";
            facturaProformaOffline.PlazoCredito = document.PlazoCredito;
            facturaProformaOffline.Sucursal = document.Sucursal;
            facturaProformaOffline.TipoCambio = document.TipoCambio;
            facturaProformaOffline.TotalComprobante = document.TotalComprobante;
            facturaProformaOffline.TotalDescuentos = document.TotalDescuentos;
            facturaProformaOffline.TotalExento = document.TotalExento;
            facturaProformaOffline.TotalExonerado = document.TotalExonerado;
            facturaProformaOffline.TotalGravado = document.TotalGravado;
            facturaProformaOffline.TotalImpuesto = document.TotalImpuesto;
            facturaProformaOffline.TotalIvadevuelto = document.TotalIvadevuelto;
            facturaProformaOffline.TotalMercanciasExentas = document.TotalMercanciasExentas;
            facturaProformaOffline.TotalMercanciasGravadas = document.TotalMercanciasGravadas;
            facturaProformaOffline.TotalMercExonerada = document.TotalMercExonerada;
            facturaProformaOffline.TotalOtrosCargos = document.TotalOtrosCargos;
            facturaProformaOffline.TotalServExentos = document.TotalServExentos;
            facturaProformaOffline.TotalServExonerado = document.TotalServExonerado;
            facturaProformaOffline.TotalServGravados = document.TotalServGravados;
            facturaProformaOffline.TotalVenta = document.TotalVenta;
            facturaProformaOffline.TotalVentaNeta = document.TotalVentaNeta;
            facturaProformaOffline.IdReceptor = document.IdReceptor;
            facturaProformaOffline.IdTipoDocumento = document.IdTipoDocumento;
            // The stored line numbers are reassigned by position, and the DTO's own NumeroLinea is
            // not kept.
            facturaProformaOffline.DetalleFacturaProformas = MapDetalleToOffline(document.DetalleFacturaProformas.ToList());
            // A null collection becomes an empty string, which DeserializeJSON reads back as an
            // empty list in ToDTO.
            facturaProformaOffline.OtrosCargoJSON = SerializeToJSON(document.FacturaProformaOtrosCargos);
            facturaProformaOffline.ReferenciaJSON = SerializeToJSON(document.FacturaProformaReferencia);
            facturaProformaOffline.MedioPagoJSON = SerializeToJSON(document.MedioPagoFacturaProformas);
            facturaProformaOffline.OtroTextoJSON = SerializeToJSON(document.FacturaProformaOtroTextos);
            facturaProformaOffline.Rnombre = document.RNombre;
            facturaProformaOffline.EsConsignacion = document.EsConsignacion;
            facturaProformaOffline.EsPedido = document.EsPedido;
            facturaProformaOffline.PedidoAceptado = document.PedidoAceptado;
            facturaProformaOffline.FechaFacturada = document.FechaFacturada;
            facturaProformaOffline.FechaModifica = document.FechaModifica;
            facturaProformaOffline.IdFactura = document.IdFactura;
            // Only text that parses to 0–255 is kept. For example, "05" gives 5, while "256", ""
            // or "A1" give null.
            facturaProformaOffline.Rbarrio = byte.TryParse(document.RBarrio, out var barrio) ? barrio : (byte?)null;
            facturaProformaOffline.Rcanton = document.RCanton;
            facturaProformaOffline.RcodigoPais = document.RCodigoPais;
            facturaProformaOffline.RcorreoElectronico = document.RCorreoElectronico;
            facturaProformaOffline.RidentificacionNumero = document.RIdentificacionNumero;
            facturaProformaOffline.Rdistrito = document.RDistrito;
            facturaProformaOffline.RidentificacionTipo = document.RIdentificacionTipo;
            facturaProformaOffline.RnombreComercial = document.RNombreComercial;
            facturaProformaOffline.RnumTelefono = document.RNumTelefono;
            facturaProformaOffline.RotrasSenas = document.ROtrasSenas;
            facturaProformaOffline.Rprovincia = document.RProvincia;
            facturaProformaOffline.ComprobanteElectronico = document.ComprobanteElectronico;
            facturaProformaOffline.CodigoActividadReceptor = document.CodigoActividadReceptor;
            facturaProformaOffline.ERegistroFiscal8707 = document.ERegistroFiscal8707;
            facturaProformaOffline.CondicionVentaOtros = document.CondicionVentaOtros;
            facturaProformaOffline.IdOrigenDocumento = document.IdOrigenDocumento;
            // Defaults to "01" when the DTO leaves it null.
            facturaProformaOffline.TipoDocumentoTemporal = document.TipoDocumentoTemporal ?? "01";
            facturaProformaOffline.TotalMercNoSujeta = document.TotalMercNoSujeta;
            facturaProformaOffline.TotalNoSujeto = document.TotalNoSujeto;
            facturaProformaOffline.TotalServNoSujeto = document.TotalServNoSujeto;
            facturaProformaOffline.EsAgropecuario = document.EsAgropecuario;
            facturaProformaOffline.NotaCxc = document.NotaCxc;

            return facturaProformaOffline;
        }

        /// <summary>
        /// Copies each line's NumeroLinea as stored and unpacks its tax, code and discount JSON
        /// into lists that are never null. NombrePresentacion and PresentacionesDisponibles are
        /// left for PopularDatosPresentaciones.
        /// </summary>
        private List<DetalleFacturaProformaDTO> MapDetalleToDTO(List<DetalleFacturaProformaOffline> detalleDocumento)
        {
            return detalleDocumento.Select(item => new DetalleFacturaProformaDTO
            {
                BaseImponible = item.BaseImponible,
                Cantidad = item.Cantidad,
                Codigo = item.Codigo,
                CodigoProducto = item.CodigoProducto,
                Detalle = item.Detalle,
                ImpuestoNeto = item.ImpuestoNeto,
                MontoTotal = item.MontoTotal,
                MontoTotalLinea = item.MontoTotalLinea,
                NumeroLinea = item.NumeroLinea,
                PartidaArancelaria = item.PartidaArancelaria,
                PrecioUnitario = item.PrecioUnitario,
                SubTotal = item.SubTotal,
                UnidadMedida = item.UnidadMedida,
                UnidadMedidaComercial = item.UnidadMedidaComercial,
                Cajas = item.Cajas,
                IdProducto = item.IdProducto,
                ImpuestoFacturaProformas = DeserializeJSON<List<ImpuestoFacturaProformaDTO>>(item.ImpuestoJSON) ?? new List<ImpuestoFacturaProformaDTO>(),
                DetalleFacturaProformaCodigos = DeserializeJSON<List<DetalleFacturaProformaCodigoDTO>>(item.DetalleCodigoJSON) ?? new List<DetalleFacturaProformaCodigoDTO>(),
                FacturaProformaDescuentos = DeserializeJSON<List<FacturaProformaDescuentoDTO>>(item.DescuentoJSON) ?? new List<FacturaProformaDescuentoDTO>(),
                DetalleSurtidos = item.DetalleSurtidos,
                // Mapear campos de presentaciones comerciales
                IdPresentacion = item.IdPresentacion,
                CantidadPresentaciones = item.CantidadPresentaciones,
                UnidadesPorPresentacion = item.UnidadesPorPresentacion,
            }).ToList();
        }

        /// <summary>
        /// Numbers lines by their position in the list. For example, input lines numbered 7, 2 and
        /// 9 are stored as 1, 2 and 3, and every child record of a line is stamped with that new
        /// number.
        /// </summary>
        private List<DetalleFacturaProformaOffline> MapDetalleToOffline(List<DetalleFacturaProformaDTO> detalleDocumento)
        {
            // The lambda captures this counter, and the final ToList runs the projection once in
            // order, so each line gets the next number.
            short cnt = 0;

            return detalleDocumento.Select(detalle =>
            {
                short numeroLinea = ++cnt;

                // These three collections must be non-null on every line, or ToList throws.
                var detalleCodigo = detalle.DetalleFacturaProformaCodigos.ToList();
                var descuento = detalle.FacturaProformaDescuentos.ToList();
                var impuesto = detalle.ImpuestoFacturaProformas.ToList();

                // Stamps each child with its line's new number before packing, so that the JSON
                // stays tied to the renumbered line.
                detalleCodigo.ForEach(x => x.NumeroLinea = numeroLinea);
                descuento.ForEach(x => x.NumeroLinea = numeroLinea);
                impuesto.ForEach(x => x.NumeroLinea = numeroLinea);

                return new DetalleFacturaProformaOffline
                {
                    IdFacturaProformaOffline = 0,
                    IdProducto = detalle.IdProducto.GetValueOrDefault(),
                    NumeroLinea = numeroLinea,
                    BaseImponible = detalle.BaseImponible,
                    Cantidad = detalle.Cantidad,
                    Codigo = detalle.Codigo,
                    CodigoProducto = detalle.CodigoProducto,
                    Detalle = detalle.Detalle,
                    ImpuestoNeto = detalle.ImpuestoNeto,
                    MontoTotal = detalle.MontoTotal,
                    MontoTotalLinea = detalle.MontoTotalLinea,
                    PartidaArancelaria = detalle.PartidaArancelaria,
                    PrecioUnitario = detalle.PrecioUnitario,
                    SubTotal = detalle.SubTotal,
                    UnidadMedida = detalle.UnidadMedida,
                    UnidadMedidaComercial = detalle.UnidadMedidaComercial,
                    Cajas = detalle.Cajas,
                    DetalleCodigoJSON = SerializeToJSON(detalleCodigo),
                    DescuentoJSON = SerializeToJSON(descuento),
                    ImpuestoJSON = SerializeToJSON(impuesto),
                    DetalleSurtidos = detalle.DetalleSurtidos,
                    // Mapear campos de presentaciones comerciales
                    IdPresentacion = detalle.IdPresentacion,
                    CantidadPresentaciones = detalle.CantidadPresentaciones,
                    UnidadesPorPresentacion = detalle.UnidadesPorPresentacion,
                };
            }).ToList();
        }

        /// <summary>
        /// A null value gives an empty string, not the text "null". Options are rebuilt on every
        /// call, and null properties are written because nothing is ignored.
        /// </summary>
        private string SerializeToJSON<T>(T value)
        {
            // Si el valor es null, retornar cadena vacía en lugar de intentar serializar
            if (value == null)
            {
                return string.Empty;
            }

            // IgnoreCycles writes null where a reference would repeat inside a cycle, instead of
            // throwing.
            var options = new JsonSerializerOptions
            {
                ReferenceHandler = ReferenceHandler.IgnoreCycles,
                DefaultIgnoreCondition = JsonIgnoreCondition.Never,
                WriteIndented = false
            };

            // Agregar convertidores flexibles para manejar valores numéricos (1/0) y booleanos
            options.Converters.Add(new FlexibleBooleanConverter());
            options.Converters.Add(new FlexibleNullableBooleanConverter());

            // Output is compact because WriteIndented is false.
            return JsonSerializer.Serialize(value, options);
        }

        /// <summary>
        /// Returns default for null, empty or whitespace text, which is null for the list types
        /// used here; every caller then replaces that null with an empty list.
        /// </summary>
        private T? DeserializeJSON<T>(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return default(T);
            }
            // Property names match regardless of case, and numbers written as quoted strings are
            // accepted. For example, "Monto":"12.5" reads into a numeric property as 12.5.
            var options = new JsonSerializerOptions
            {
                ReferenceHandler = ReferenceHandler.IgnoreCycles,
                PropertyNameCaseInsensitive = true,
                NumberHandling = JsonNumberHandling.AllowReadingFromString
            };

            // Agregar convertidores flexibles para manejar valores numéricos (1/0) y booleanos
            options.Converters.Add(new FlexibleBooleanConverter());
            options.Converters.Add(new FlexibleNullableBooleanConverter());

            try
            {
                return JsonSerializer.Deserialize<T>(value, options);
            }
            catch (JsonException ex)
            {
                // Capturar el JSON problemático para debug
                var jsonPreview = value.Length > 200 ? value.Substring(0, 200) + "..." : value;
                // Only JsonException is wrapped, keeping the original as the inner exception. The
                // message adds the target type name, path and line, plus at most the first 200
                // characters of the JSON followed by "..." when it was cut; other exceptions pass
                // through unchanged.
                throw new JsonException(
                    $"Error al deserializar JSON para tipo {typeof(T).Name}. Path: {ex.Path}, Línea: {ex.LineNumber}. JSON: {jsonPreview}", 
                    ex
                );
            }
        }
    }
}
