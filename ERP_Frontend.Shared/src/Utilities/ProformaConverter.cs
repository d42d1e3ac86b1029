using ERP_Frontend.Shared.DTOs;

namespace ERP_Frontend.Shared.Utilities
{
    /// <summary>
    /// Builds a FacturaDTO from one pro-forma. Child collections get new DTO instances, while
    /// scalar and reference members are assigned as they stand.
    /// </summary>
    public class ProformaConverter
    {
        private readonly FacturaProformaDTO _facturaProforma;

        public ProformaConverter(FacturaProformaDTO proformaCompleta)
        {
            _facturaProforma = proformaCompleta;
        }

        /// <summary>
        /// Every child collection on the pro-forma must be non-null, because each parse helper
        /// calls Select on it and a null collection throws ArgumentNullException.
        /// </summary>
        public FacturaDTO ToInvoce()
        {
            // A PlazoCredito that is empty, null or not an integer (for example "30 días") fails
            // TryParse and leaves plazoCreditoDias at 0, so PlazoCreditoEnDias becomes 0 and no
            // error is raised.
            int.TryParse(_facturaProforma.PlazoCredito, out int plazoCreditoDias);
            var newFactura = new FacturaDTO()
            {
                IdFacturaProforma = _facturaProforma.IdFacturaProforma,
                Clave = "" // Clave interna que manda BD 
            };

            // A pro-forma with no document type falls back to "01".
            newFactura.IdTipoDocumento = string.IsNullOrEmpty(_facturaProforma.IdTipoDocumento) ? "01": _facturaProforma.IdTipoDocumento;
            newFactura.CodigoActividad = _facturaProforma.CodigoActividad;
            newFactura.CondicionVenta = _facturaProforma.CondicionVenta;
            // Lines keep their NumeroLinea, so the per-line discounts, taxes and codes, which
            // carry their own NumeroLinea, stay matched to the same line.
            newFactura.DetalleFacturas = _facturaProforma.DetalleFacturaProformas.Select(x => new DetalleFacturaDTO()
            {
                //Va en el espejo
                BaseImponible = x.BaseImponible,
                Cantidad = x.Cantidad,
                Codigo = x.Codigo,
                CodigoProducto = x.IdProductoNavigation?.Codigo ?? x.CodigoProducto,
                Detalle = x.Detalle,
                NumeroLinea = x.NumeroLinea,
                PrecioUnitario = x.PrecioUnitario,
                TipoCodigoProducto = x.TipoCodigoProducto,
                UnidadMedida = x.UnidadMedida,
                UnidadMedidaComercial = x.UnidadMedidaComercial,
                PartidaArancelaria = x.PartidaArancelaria,
                FacturaDescuentos = parseDescuentos(x.FacturaProformaDescuentos),
                ImpuestoFacturas = parseImpuestos(x.ImpuestoFacturaProformas),
                DetalleFacturaCodigos = parseCodigos(x.DetalleFacturaProformaCodigos),
                //Nuevo de detalle Factura Cod-X
                IdProducto = x.IdProducto,
                precioActualizado = x.precioActualizado,
                Cajas = x.Cajas,
                DetalleSurtidos = x.DetalleSurtidos,
                FormaFarmaceutica = x.FormaFarmaceutica,
                IdTipoTransaccion = x.IdTipoTransaccion,
                NumeroVinoSerie = x.NumeroVinoSerie,
                RegistroMedicamento = x.RegistroMedicamento,
                UnidadesPorCaja = x.UnidadesPorCaja,
                //Otros
                IdPresentacion = x.IdPresentacion,
                CantidadPresentaciones = x.CantidadPresentaciones,
                UnidadesPorPresentacion = x.UnidadesPorPresentacion,
                NombrePresentacion = x.NombrePresentacion,
                PresentacionesDisponibles = x.PresentacionesDisponibles,
            }).ToList();
            // The issuer fields come only from the taxpayer navigation. If it is not loaded they
            // are all null, and ECodigoPais becomes 0.
            newFactura.EBarrio = (byte?)_facturaProforma.IdContribuyenteNavigation?.Barrio;
            newFactura.EDistrito = (byte?)_facturaProforma.IdContribuyenteNavigation?.Distrito;
            newFactura.ECanton = (byte?)_facturaProforma.IdContribuyenteNavigation?.Canton;
            // Convert.ToInt32 throws FormatException on a non-numeric CodigoPais. When the
            // navigation is null, the "0" fallback gives 0.
            newFactura.ECodigoPais = Convert.ToInt32(_facturaProforma.IdContribuyenteNavigation?.CodigoPais ?? "0");
            newFactura.EProvincia = (byte?)_facturaProforma.IdContribuyenteNavigation?.Provincia;
            newFactura.EOtrasSenas = _facturaProforma.IdContribuyenteNavigation?.OtrasSenas;
            newFactura.ECorreoElectronico = _facturaProforma.IdContribuyenteNavigation?.CorreoElectronico;
            // Fax data for the issuer is always cleared, even when the taxpayer has some.
            newFactura.EFaxCodigoPais = null;
            newFactura.EFaxNumTelefono = null;
            newFactura.EIdentificacionNumero = _facturaProforma.IdContribuyenteNavigation?.IdentificacionNumero;
            newFactura.EIdentificacionTipo = _facturaProforma.IdContribuyenteNavigation?.IdentificacionTipo;
            newFactura.ENumTelefono = _facturaProforma.IdContribuyenteNavigation?.TelNumTelefono;
            //Variables sin referencia
            newFactura.ENombre = _facturaProforma.IdContribuyenteNavigation?.Nombre;
            newFactura.ENombreComercial = _facturaProforma.IdContribuyenteNavigation?.NombreComercial;
            // The new invoice always starts open, not deleted, with no emails sent, and with
            // Estado 0 and no Hacienda state.
            newFactura.Cerrado = false;
            newFactura.Eliminado = false;
            newFactura.EmailEnviado = false;
            newFactura.EmailRespuestaEnviado = false;
            newFactura.Estado = 0; //Segun SQL
            newFactura.HaciendaEstado = null; //Segun SQL
            newFactura.OtrasSenasExtranjero = null; //Segun SQL
            newFactura.Sustituido = false; //Segun SQL
            //Espejo
            newFactura.RBarrio = _facturaProforma.RBarrio ?? _facturaProforma.IdReceptorNavigation?.Barrio;
            newFactura.RDistrito = _facturaProforma.RDistrito ?? (byte?)_facturaProforma.IdReceptorNavigation?.Distrito;
            newFactura.RCanton = _facturaProforma.RCanton ?? (byte?)_facturaProforma.IdReceptorNavigation?.Canton;
            newFactura.RProvincia = _facturaProforma.RProvincia ?? (byte?)_facturaProforma.IdReceptorNavigation?.Provincia;
            newFactura.ROtrasSenas = string.IsNullOrEmpty(_facturaProforma.ROtrasSenas) ? _facturaProforma.IdReceptorNavigation?.OtrasSenas : _facturaProforma.ROtrasSenas;
            // Convert.ToInt32 on a null string returns 0, so the country code becomes 0 instead of
            // null when neither source has a value.
            newFactura.RCodigoPais = _facturaProforma.RCodigoPais ?? Convert.ToInt32(_facturaProforma.IdReceptorNavigation?.TelCodigoPais);
            newFactura.RCorreoElectronico = string.IsNullOrEmpty(_facturaProforma.RCorreoElectronico) ? _facturaProforma.IdReceptorNavigation?.CorreoElectronico : _facturaProforma.RCorreoElectronico;
            newFactura.RIdentificacionNumero = string.IsNullOrEmpty(_facturaProforma.RIdentificacionNumero) ? _facturaProforma.IdReceptorNavigation?.IdentificacionNumero : _facturaProforma.RIdentificacionNumero;
            newFactura.RIdentificacionTipo = string.IsNullOrEmpty(_facturaProforma.RIdentificacionTipo) ? _facturaProforma.IdReceptorNavigation?.IdentificacionTipo : _facturaProforma.RIdentificacionTipo;
            newFactura.RNombre = string.IsNullOrEmpty(_facturaProforma.RNombre) ? _facturaProforma.IdReceptorNavigation?.Nombre : _facturaProforma.RNombre;
            newFactura.RNombreComercial = string.IsNullOrEmpty(_facturaProforma.RNombreComercial) ? _facturaProforma.IdReceptorNavigation?.NombreComercial : _facturaProforma.RNombreComercial;
            newFactura.RNumTelefono = _facturaProforma.RNumTelefono ?? _facturaProforma.IdReceptorNavigation?.TelNumTelefono;
            // Fax data is taken only from the receiver record, and a missing code becomes 0.
            newFactura.RFaxCodigoPais = Convert.ToInt32(_facturaProforma.IdReceptorNavigation?.FaxCodigoPais);
            newFactura.RFaxNumTelefono = _facturaProforma.IdReceptorNavigation?.FaxNumTelefono;
            newFactura.RIdentificacionExtranjero = _facturaProforma.IdReceptorNavigation?.IdentificacionExtranjero;
            newFactura.RcodigoJalvofen = _facturaProforma.RcodigoJalvofen;
            // The emission date is the moment of conversion, while FechaRegistro keeps the order
            // date from the pro-forma.
            newFactura.FechaEmision = DateTime.Now;
            newFactura.FechaRegistro = _facturaProforma.FechaRegistro; // Fecha que el empleado asigna de forma manual desde toma de pedidos
            newFactura.IdMedioPago = _facturaProforma.IdMedioPago;
            newFactura.IdReceptor = _facturaProforma.IdReceptor;
            newFactura.Moneda = _facturaProforma.Moneda;
            // The consecutive number is carried over. Copy blanks it on the pro-forma, so calling
            // Copy before this method would convert with an empty number.
            newFactura.NumeroConsecutivo = _facturaProforma.NumeroConsecutivo;
            newFactura.TipoCambio = _facturaProforma.TipoCambio;
            newFactura.PlazoCredito = _facturaProforma.PlazoCredito;
            newFactura.PlazoCreditoEnDias = plazoCreditoDias;
            newFactura.FacturaOtrosCargos = parseOtrosCargos(_facturaProforma.FacturaProformaOtrosCargos);
            newFactura.FacturaReferencia = parseReferencias(_facturaProforma.FacturaProformaReferencia);
            newFactura.MedioPagoFacturas = parseMedioPago(_facturaProforma.MedioPagoFacturaProformas);
            newFactura.OtroTextos = parseOtrosTextos(_facturaProforma.FacturaProformaOtroTextos);
            newFactura.TotalIvadevuelto = _facturaProforma.TotalIvadevuelto;
            newFactura.TotalOtrosCargos = _facturaProforma.TotalOtrosCargos;
            // The pro-forma's user becomes the selling user on the invoice.
            newFactura.IdUsuarioVendedor = _facturaProforma.IdUsuario;
            newFactura.ComprobanteElectronico = _facturaProforma.ComprobanteElectronico;
            newFactura.CodigoActividadReceptor = _facturaProforma.CodigoActividadReceptor;
            newFactura.CondicionVentaOtros = _facturaProforma.CondicionVentaOtros;
            newFactura.ERegistroFiscal8707 = _facturaProforma.ERegistroFiscal8707;
            newFactura.IdOrigenDocumento = _facturaProforma.IdOrigenDocumento;
            newFactura.IdTipoPrecio = _facturaProforma.IdTipoPrecio;
            newFactura.EsAgropecuario = _facturaProforma.EsAgropecuario;
            newFactura.NotaCxc = _facturaProforma.NotaCxc;
            // Totals must be recalculated after every line, tax, discount and charge has been
            // copied, because they derive from those collections. TotalOtrosCargos and
            // TotalIvadevuelto set above may be overwritten here.
            newFactura.RecalcularTotales();
            return newFactura;
        }
        private ICollection<FacturaDescuentoDTO> parseDescuentos(ICollection<FacturaProformaDescuentoDTO> proformaDescuentos)
        {
            return proformaDescuentos.Select(x => new FacturaDescuentoDTO()
            {
                MontoDescuento = x.MontoDescuento,
                NaturalezaDescuento = x.NaturalezaDescuento,
                NumeroLinea = x.NumeroLinea,
                IdTipoDescuento = x.IdTipoDescuento,
                Porcentaje = x.Porcentaje,
            }).ToList();
        }
        private ICollection<ImpuestoFacturaDTO> parseImpuestos(ICollection<ImpuestoFacturaProformaDTO> proformaImpuestos)
        {
            return proformaImpuestos.Select(x => new ImpuestoFacturaDTO()
            {
                NumeroLinea = x.NumeroLinea,
                Codigo = x.Codigo,
                CodigoTarifa = x.CodigoTarifa,
                FactorIva = x.FactorIva,
                FechaEmision = x.FechaEmision,
                Monto = x.Monto,
                MontoExoneracion = x.MontoExoneracion,
                MontoExportacion = x.MontoExportacion,
                NombreInstitucion = x.NombreInstitucion,
                NumeroDocumento = x.NumeroDocumento,
                PorcentajeExoneracion = x.PorcentajeExoneracion,
                Tarifa = x.Tarifa,
                TipoDocumento = x.TipoDocumento,
                //New
                Articulo = x.Articulo,
                CodigoImpuestoOtro = x.CodigoImpuestoOtro,
                DatosImpuestoEspecifico = x.DatosImpuestoEspecifico,
                IdInstitucion = x.IdInstitucion,
                Inciso = x.Inciso,
                NombreInstitucionOtros = x.NombreInstitucionOtros,
                TipoDocumentoOtro = x.TipoDocumentoOtro,
                TarifaOriginal = x.TarifaOriginal,
                CodigoTarifaOriginal = x.CodigoTarifaOriginal
            }).ToList();
        }
        private ICollection<FacturaOtrosCargosDTO> parseOtrosCargos(ICollection<FacturaProformaOtrosCargosDTO> otrosCargos)
        {
            return otrosCargos.Select(x => new FacturaOtrosCargosDTO()
            {
                Detalle = x.Detalle,
                TipoDocumento = x.TipoDocumento,
                MontoCargo = x.MontoCargo,
                NombreTercero = x.NombreTercero,
                NumeroIdentidadTercero = x.NumeroIdentidadTercero,
                Porcentaje = x.Porcentaje,
                IdTipoIdentificacion = x.IdTipoIdentificacion,
                TipoDocumentoOtros = x.TipoDocumentoOtros
            }).ToList();
        }
        private ICollection<FacturaReferenciaDTO> parseReferencias(ICollection<FacturaProformaReferenciaDTO> referencias)
        {
            return referencias.Select(x => new FacturaReferenciaDTO()
            {
                Codigo = x.Codigo,
                FechaEmision = x.FechaEmision,
                Numero = x.Numero,
                NumeroInterno = x.NumeroInterno,
                Razon = x.Razon,
                TipoDoc = x.TipoDoc
            }).ToList();
        }
        private ICollection<MedioPagoFacturaDTO> parseMedioPago(ICollection<MedioPagoFacturaProformaDTO> mediosPago)
        {
            return mediosPago.Select(x => new MedioPagoFacturaDTO()
            {
                IdMedioPago = x.IdMedioPago,
                Monto = x.Monto
            }).ToList();
        }
        private ICollection<DetalleFacturaCodigoDTO> parseCodigos(ICollection<DetalleFacturaProformaCodigoDTO> codigos)
        {
            return codigos.Select(x => new DetalleFacturaCodigoDTO()
            {
                Codigo = x.Codigo,
                NumeroLinea = x.NumeroLinea,
                Tipo = x.Tipo
            }).ToList();
        }
        private ICollection<OtroTextoDTO> parseOtrosTextos(ICollection<FacturaProformaOtroTextoDTO> textos)
        {
            return textos.Select(x => new OtroTextoDTO()
            {
                Codigo = x.Codigo,
                Valor = x.Valor
            }).ToList();
        }

        /// <summary>
        /// Changes the wrapped pro-forma in place and returns that same instance, not a clone. Id 0
        /// and an empty consecutive let it be saved again as a new document, and any later ToInvoce
        /// call on this converter sees the cleared values.
        /// </summary>
        public FacturaProformaDTO Copy()
        {
            _facturaProforma.IdFacturaProforma = 0;
            _facturaProforma.NumeroConsecutivo = "";
            return _facturaProforma;
        }
    }
}
