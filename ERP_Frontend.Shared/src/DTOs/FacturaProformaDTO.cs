using ERP_Frontend.Shared.UI.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Proforma invoice header with its lines, charges, references, payments and extra texts,
    /// exposed to shared document code through IDocumento.
    /// </summary>
    public class FacturaProformaDTO : IDocumento
    {
        public FacturaProformaDTO()
        {
            // Every collection starts empty, never null, so Clear, RestoreFromCached and RemoveIds
            // can work on them without null checks.
            DetalleFacturaProformas = new HashSet<DetalleFacturaProformaDTO>();
            FacturaProformaOtrosCargos = new HashSet<FacturaProformaOtrosCargosDTO>();
            FacturaProformaReferencia = new HashSet<FacturaProformaReferenciaDTO>();
            MedioPagoFacturaProformas = new HashSet<MedioPagoFacturaProformaDTO>();
            FacturaProformaOtroTextos = new HashSet<FacturaProformaOtroTextoDTO>();
        }

        [Key]
        public long IdFacturaProforma { get; set; }
        public int? IdContribuyente { get; set; }
        public byte Estado { get; set; }
        [StringLength(3)]
        public string Sucursal { get; set; }
        [StringLength(5)]
        public string IdTerminal { get; set; }
        public int? IdUsuario { get; set; }
        public DateTime FechaRegistro { get; set; }
        public bool Eliminado { get; set; }
        public DateTime? FechaFacturada { get; set; }
        public long? IdFactura { get; set; }
        public DateTime? FechaModifica { get; set; }
        public bool? PedidoAceptado { get; set; }
        public bool? EsConsignacion { get; set; }
        public bool InventarioRebajado { get; set; }
        [StringLength(80)]
        public string NombreResponsable { get; set; }
        [StringLength(20)]
        public string TelefonoResponsable { get; set; }

        public virtual ContribuyenteActividadEconomicaDTO ContribuyenteActividadEconomica { get; set; }
        public virtual ContribuyenteDTO IdContribuyenteNavigation { get; set; }
        public virtual FacturaDTO IdFacturaNavigation { get; set; }
        public virtual UsuarioDTO IdUsuarioNavigation { get; set; }
        public virtual TerminalDTO Terminal { get; set; }
        public virtual ICollection<DetalleFacturaProformaDTO> DetalleFacturaProformas { get; set; }
        public virtual ICollection<FacturaProformaOtrosCargosDTO> FacturaProformaOtrosCargos { get; set; }
        public virtual ICollection<FacturaProformaReferenciaDTO> FacturaProformaReferencia { get; set; }
        public virtual ICollection<MedioPagoFacturaProformaDTO> MedioPagoFacturaProformas { get; set; }
        public virtual ICollection<FacturaProformaOtroTextoDTO> FacturaProformaOtroTextos { get; set; }

        public virtual TipoVentaDTO CondicionVentaNavigation { get; set; }
        public virtual ReceptorDTO IdReceptorNavigation { get; set; }
        public virtual MonedaDTO MonedaNavigation { get; set; }

        public string? NombreVendedor { get; set; }

        public bool? EsPedido { get; set; } = null;

        public bool? EsPedidoLocal { get; set; } = null;

        public string? TipoDocumentoTemporal { get; set; } = null;

        /// <summary>
        /// Returns a new list. Adding to or removing from it leaves DetalleFacturaProformas
        /// unchanged.
        /// </summary>
        public override List<IDetalleDocumento> DetallesDocumento()
        {
            return DetalleFacturaProformas.Select(x => x as IDetalleDocumento).ToList();
        }
        public override List<DocumentoOtrosCargos> GetOtrosCargos()
        {
            return FacturaProformaOtrosCargos.Select(x => x as DocumentoOtrosCargos).ToList();
        }

        /// <summary>
        /// Only the code "02" counts as temporary. Null or any other value returns false.
        /// </summary>
        public bool esDocumentoTemporal() => TipoDocumentoTemporal == "02";

        /// <summary>
        /// Turns the loaded proforma into a new local order dated now and not yet invoiced.
        /// RemoveIds runs last so every row, header and child, is stored as new.
        /// </summary>
        public void ClonarPedidoLocal()
        {
            EsPedidoLocal = true;
            FechaRegistro = DateTime.Now;
            FechaFacturada = null;

            RemoveIds();

        }

        /// <summary>
        /// Resets the header to the values of a freshly built instance. The arguments become the
        /// new order, consignment, local and temporary flags, and an omitted flag ends up null.
        /// </summary>
        public void Clear(bool? esPedido = default,
            bool? esConsignacion = default,
            bool? esPedidoLocal = default,
            string? tipoDocumentoTemporal = null)
        {
            FacturaProformaDTO factura = new();
            // This also sets IdFacturaProforma to 0 and FechaRegistro to DateTime.MinValue, since
            // the fresh instance carries those defaults.
            this.CopyValuesFrom(factura);

            // Collections are emptied in place rather than replaced, so anything already holding
            // these collection instances sees them go empty.
            DetalleFacturaProformas.Clear();
            FacturaProformaOtrosCargos.Clear();
            FacturaProformaReferencia.Clear();
            MedioPagoFacturaProformas.Clear();
            FacturaProformaOtroTextos.Clear();
            // Empty strings rather than null, so bound selectors show no choice.
            CondicionVenta = "";
            IdMedioPago = "";
            Moneda = "";
            CodigoActividad = null;
            EsPedido = esPedido;
            EsConsignacion = esConsignacion;
            EsPedidoLocal = esPedidoLocal;
            TipoDocumentoTemporal = tipoDocumentoTemporal;

        }

        /// <summary>
        /// Copies the header from a cached copy, then refills the collections with the cached item
        /// objects themselves. Later edits to those items show in both objects. cached must be a
        /// different instance: clearing this first would empty the source before it is read.
        /// </summary>
        public void RestoreFromCached(FacturaProformaDTO cached)
        {

            this.CopyValuesFrom(cached);

            // Limpiar colecciones existentes
            DetalleFacturaProformas.Clear();
            // The collections start as HashSets, so an item already present by reference is not
            // added twice.
            foreach (var item in cached.DetalleFacturaProformas)
            {
                DetalleFacturaProformas.Add(item);
            }

            FacturaProformaOtrosCargos.Clear();
            foreach (var item in cached.FacturaProformaOtrosCargos)
            {
                FacturaProformaOtrosCargos.Add(item);
            }

            FacturaProformaReferencia.Clear();
            foreach (var item in cached.FacturaProformaReferencia)
            {
                FacturaProformaReferencia.Add(item);
            }

            MedioPagoFacturaProformas.Clear();
            foreach (var item in cached.MedioPagoFacturaProformas)
            {
                MedioPagoFacturaProformas.Add(item);
            }

            FacturaProformaOtroTextos.Clear();
            foreach (var item in cached.FacturaProformaOtroTextos)
            {
                FacturaProformaOtroTextos.Add(item);
            }
        }

        /// <summary>
        /// Copia todos los campos del DTO que vienen en el response LIGHT
        /// desde DocumentoBaseDTO (sin colecciones ni navigation properties).
        /// </summary>
        private void CopyValuesFrom(FacturaProformaDTO source)
        {
            // FacturaProformaDTO
            IdFacturaProforma = source.IdFacturaProforma;
            IdContribuyente = source.IdContribuyente;
            IdFactura = source.IdFactura;
            FechaRegistro = source.FechaRegistro;
            FechaFacturada = source.FechaFacturada;
            FechaModifica = source.FechaModifica;

            // DocumentoBaseDTO – datos del receptor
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

            // DocumentoBaseDTO – datos de venta
            IdReceptor = source.IdReceptor;
            NumeroConsecutivo = source.NumeroConsecutivo;
            IdTipoDocumento = source.IdTipoDocumento;
            CondicionVenta = source.CondicionVenta;
            CondicionVentaOtros = source.CondicionVentaOtros;
            IdMedioPago = source.IdMedioPago;
            Moneda = source.Moneda;
            CodigoActividad = source.CodigoActividad;
            TipoCambio = source.TipoCambio;
            PlazoCreditoEnDias = source.PlazoCreditoEnDias;
            NotaCxc = source.NotaCxc;
            IdTipoPrecio = source.IdTipoPrecio;
            ComprobanteElectronico = source.ComprobanteElectronico;
            IdOrigenDocumento = source.IdOrigenDocumento;
            IdTipoPrecioTerminal = source.IdTipoPrecioTerminal;
            EsAgropecuario = source.EsAgropecuario;

            // DocumentoBaseDTO – estado y relaciones simples
            Estado = source.Estado;
            Eliminado = source.Eliminado;
            PedidoAceptado = source.PedidoAceptado;
            IdUsuario = source.IdUsuario;
            IdTerminal = source.IdTerminal;
            Sucursal = source.Sucursal;
            NombreVendedor = source.NombreVendedor;
            InventarioRebajado = source.InventarioRebajado;
            NombreResponsable = source.NombreResponsable;
            TelefonoResponsable = source.TelefonoResponsable;

            // Navigation properties: limpiar a null (no vienen en LIGHT)
            CondicionVentaNavigation = null!;
            ContribuyenteActividadEconomica = null!;
            IdContribuyenteNavigation = null!;
            IdFacturaNavigation = null!;
            IdReceptorNavigation = null!;
            IdUsuarioNavigation = null!;
            MonedaNavigation = null!;
            Terminal = null!;
        }

        /// <summary>
        /// Zeroes keys so that saving inserts new rows instead of updating the source proforma.
        /// Reference NumeroInterno and payment keys other than IdFacturaProforma are kept.
        /// </summary>
        public void RemoveIds()
        {
            // Reiniciar PKs y FKs del encabezado
            IdFacturaProforma = 0;
            IdFactura = null;

            // Limpiar IDs de tablas dependientes
            FacturaProformaOtroTextos.ToList().ForEach(x =>
            {
                x.IdFacturaProforma = 0;
                x.IdOtroTexto = 0;
                // No restaurar ValorPersonalizado - permitir modificar textos al clonar
            });

            FacturaProformaOtrosCargos.ToList().ForEach(x =>
            {
                x.IdFacturaProforma = 0;
                x.IdFacturaProformaOtrosCargos = 0;
            });

            FacturaProformaReferencia.ToList().ForEach(x => x.IdFacturaProforma = 0);
            MedioPagoFacturaProformas.ToList().ForEach(x => x.IdFacturaProforma = 0);

            // Limpiar IDs de detalles, sus impuestos, códigos y descuentos
            DetalleFacturaProformas.ToList().ForEach(detalle =>
            {
                detalle.IdFacturaProforma = 0;
                detalle.ImpuestoFacturaProformas.ToList().ForEach(x => x.IdFacturaProforma = 0);
                detalle.DetalleFacturaProformaCodigos.ToList().ForEach(x => x.IdFacturaProforma = 0);
                detalle.FacturaProformaDescuentos.ToList().ForEach(descuento =>
                {
                    descuento.IdFacturaProformaDescuento = 0;
                    descuento.IdFacturaProforma = 0;
                });
            });
        }

        /// <summary>
        /// Returns a new list. Changing it leaves MedioPagoFacturaProformas as it was.
        /// </summary>
        public override List<MedioPagoDocumento> MediosDePago()
        {
            return MedioPagoFacturaProformas.Select(x => x as MedioPagoDocumento).ToList();
        }

        public override void SetMedioPago(string IdMedioPago)
        {
            // Replaces every existing payment with one entry for the whole TotalComprobante as it
            // stands at call time. If totals change later, this amount is not updated.
            MedioPagoFacturaProformas = new List<MedioPagoFacturaProformaDTO>() { new MedioPagoFacturaProformaDTO() { IdMedioPago = IdMedioPago, Monto = TotalComprobante } };
        }
    }
}
