using ERP_Frontend.Shared.Attributes;
using ERP_Frontend.Shared.UI.Interfaces;
using ERP_Frontend.Shared.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace ERP_Frontend.Shared.DTOs
{
    public class FacturaCompraDTO
    {
        public FacturaCompraDTO()
        {
            DetalleFacturaCompras = new HashSet<DetalleFacturaCompraDTO>();
        }

        private decimal _totalDescuentos;
        private decimal _totalVentaNeta;
        private decimal? _totalImpuesto;
        private decimal _totalComprobante;
        private string _nombreProveedor;

        public long IdFacturaCompra { get; set; }
        public int IdContribuyente { get; set; }
        [StringLength(2)]
        public string IdTipoDocumento { get; set; }
        [StringLength(3)]
        public string Moneda { get; set; } = null;
        public int IdProveedor { get; set; }
        [StringLength(50)]
        public string Clave { get; set; }

        [Required(ErrorMessage = "Debe ingresar el consecutivo de la factura.")]
        [MaxLength(20, ErrorMessage = "El consecutivo tiene un máximo de 20 caracteres.")]
        public string NumeroConsecutivo { get; set; }

        [SqlDateRange(ErrorMessage = "La fecha de emisión no es válida. Verifique que el año sea correcto (entre 1753 y 9999).")]
        public DateTime? FechaEmision { get; set; }
        public DateTime FechaRegistro { get; set; }
        [StringLength(80)]
        public string ENombre { get; set; }
        [StringLength(2)]
        public string EIdentificacionTipo { get; set; }
        [StringLength(12)]
        public string EIdentificacionNumero { get; set; }
        [StringLength(160)]
        public string ECorreoElectronico { get; set; }
        [StringLength(80)]
        public string ENombreComercial { get; set; }
        [StringLength(2)]
        public string CondicionVenta { get; set; }
        [StringLength(10)]
        public string PlazoCredito { get; set; }
        public decimal? TotalServGravados { get; set; }
        public decimal? TotalServExentos { get; set; }
        public decimal? TotalMercanciasGravadas { get; set; }
        public decimal? TotalMercanciasExentas { get; set; }
        public decimal? TotalGravado { get; set; }
        public decimal? TotalExento { get; set; }
        public decimal TotalVenta { get; set; }
        public decimal? TotalDescuentos
        {
            // A stored value above zero wins; zero or less falls back to summing line discounts,
            // skipping bonus lines, so setting null or 0 re-enables the computed total.
            get => _totalDescuentos > 0 ? _totalDescuentos : DetalleFacturaCompras.Where(x => !x.EsBonificacion).Sum(x => x.MontoDescuento);
            set => _totalDescuentos = value.GetValueOrDefault();
        }
        public decimal TotalVentaNeta
        {
            // A stored positive value wins; otherwise this is the sum of MontoTotal over non-bonus
            // lines.
            get => _totalVentaNeta > 0 ? _totalVentaNeta : DetalleFacturaCompras.Where(x => !x.EsBonificacion).Sum(x => x.MontoTotal);
            set => _totalVentaNeta = value;
        }
        public decimal? TotalImpuesto
        {
            // Null or non-positive falls back to summing ImpuestoNeto over every line, bonus lines
            // included.
            get => (_totalImpuesto ?? 0) > 0 ? _totalImpuesto : DetalleFacturaCompras.Sum(x => x.ImpuestoNeto);
            set => _totalImpuesto = value;
        }
        public decimal TotalComprobante
        {
            // Falls back to the sum of line totals plus other charges, with null charges counted
            // as zero.
            get => _totalComprobante > 0 ? _totalComprobante : DetalleFacturaCompras.Sum(x => x.MontoTotalLinea) + TotalOtrosCargos.GetValueOrDefault();
            set => _totalComprobante = value;
        }
        [StringLength(20)]
        public string IdentificacionExtranjero { get; set; }
        [StringLength(6)]
        public string CodigoActividad { get; set; }
        [StringLength(300)]
        public string OtrasSenasExtranjero { get; set; }
        /// <summary>
        /// Sums the exonerated share of each valid line whose first tax entry is not exempt and
        /// whose product type is not 1. The share is the exoneration percentage capped at the rate,
        /// over the rate, times MontoTotal: 13% rate, 5% exoneration and 1000 give 5/13*1000, about
        /// 384.62. The setter discards assignments.
        /// </summary>
        public decimal? TotalMercExonerada
        {
            get
            {
                var isMercancia = false;
                var isExempt = false;
                var computedSubtotal = 0m;
                var computedTotal = 0m;

                if (DetalleFacturaCompras?.Count > 0)
                {
                    foreach (var linea in DetalleFacturaCompras.Where(x => x.validLine))
                    {
                        computedTotal = 0m;
                        isMercancia = ProductExtensions.ComputeProductType(linea.Codigo) == 1;
                        // Only the first tax entry of a line is used; a line without one adds
                        // nothing.
                        var impuesto = linea.ImpuestoFacturaCompras.FirstOrDefault();
                        if (impuesto != null)
                        {
                            isExempt = ProductExtensions.ComputeExento(impuesto.CodigoTarifa);
                            // The exoneration percentage is capped at the rate so the share never
                            // exceeds the whole line amount.
                            var porcentajeExonera = Convert.ToDecimal(impuesto.PorcentajeExoneracion) >= impuesto.Tarifa ? impuesto.Tarifa : Convert.ToDecimal(impuesto.PorcentajeExoneracion);
                            if (!isExempt && !isMercancia)
                            {
                                // A zero or missing rate contributes nothing rather than dividing
                                // by zero.
                                computedTotal = impuesto.Tarifa > 0 ? porcentajeExonera.Value / impuesto.Tarifa.Value * linea.MontoTotal : 0;

                                computedSubtotal = computedSubtotal + computedTotal;
                            }
                        }
                    }
                }

                return computedSubtotal;
            }
            set { }
        }
        /// <summary>
        /// Same calculation as TotalMercExonerada, but only for lines whose product type is 1. The
        /// setter discards assignments.
        /// </summary>
        public decimal? TotalServExonerado
        {
            get
            {
                var isMercancia = false;
                var isExempt = false;
                var computedSubtotal = 0m;
                var computedTotal = 0m;

                if (DetalleFacturaCompras?.Count > 0)
                {
                    foreach (var linea in DetalleFacturaCompras.Where(x => x.validLine))
                    {
                        computedTotal = 0m;
                        isMercancia = ProductExtensions.ComputeProductType(linea.Codigo) == 1;
                        var impuesto = linea.ImpuestoFacturaCompras.FirstOrDefault();
                        if (impuesto != null)
                        {
                            isExempt = ProductExtensions.ComputeExento(impuesto.CodigoTarifa);
                            var porcentajeExonera = Convert.ToDecimal(impuesto.PorcentajeExoneracion) >= impuesto.Tarifa ? impuesto.Tarifa : Convert.ToDecimal(impuesto.PorcentajeExoneracion);

                            if (!isExempt && isMercancia)
                            {
                                computedTotal = impuesto.Tarifa > 0 ? porcentajeExonera.Value / impuesto.Tarifa.Value * linea.MontoTotal : 0;

                                computedSubtotal = computedSubtotal + computedTotal;
                            }
                        }
                    }
                }

                return computedSubtotal;
            }
            set { }
        }
        public decimal? TotalExonerado
        {
            get
            {
                // Null propagates only if a component is null; both getters always return a
                // number.
                decimal? computedTotal = TotalMercExonerada + TotalServExonerado;

                return computedTotal;
            }
            set { }
        }
        public decimal? TotalIvadevuelto { get; set; }
        public decimal? TotalOtrosCargos { get; set; }
        public decimal? TipoCambio { get; set; }
        public bool PreciosAplicados { get; set; }
        public bool? Anulado { get; set; }
        public DateTime? FechaAnulado { get; set; }
        public int? IdUsuarioAnula { get; set; }

        // Campos para PedidoAProveedor
        public bool? EsPedidoProveedor { get; set; }
        public bool? EsCompraSimplificada { get; set; }
        public byte? EstadoPedido { get; set; }
        public long? IdPedidoProveedorOrigen { get; set; }
        public bool? Aplicada { get; set; }

        [StringLength(50)]
        public string Notas { get; set; }
        [StringLength(6)]
        public string CodigoActividadReceptor { get; set; }

        [StringLength(2)]
        public string IdTipoManejoDescuentos { get; set; } = "01";

        [StringLength(3)]
        public string IdSucursal { get; set; }

        public virtual ContribuyenteDTO IdContribuyenteNavigation { get; set; }
        public virtual ProveedorDTO IdProveedorNavigation { get; set; } = null;
        public virtual ICollection<DetalleFacturaCompraDTO> DetalleFacturaCompras { get; set; }

        // Propiedad para obtener el nombre del proveedor de forma segura (con valor por defecto)
        public string NombreProveedor
        {
            get => IdProveedorNavigation?.Nombre ?? _nombreProveedor ?? "";
            set => _nombreProveedor = value;
        }

        // Consecutivo para display en UI
        public int? Consecutivo { get; set; }

        #region Campos Computados - Métodos Helper para Lógica de Negocio

        // Métodos de negocio para pedidos a proveedor
        public bool EsPedidoAProveedor() => EsPedidoProveedor ?? false;

        // Propiedad computada para mostrar el estado del pedido
        public string EstadoPedidoTexto => EstadoPedido switch
        {
            1 => "Confirmado",
            2 => "Facturado",
            _ => "Pendiente"
        };

        /// <summary>
        /// A draft is any document that is neither a supplier order nor applied; null flags count
        /// as false.
        /// </summary>
        public bool EsBorrador() => !(EsPedidoProveedor ?? false) && !(Aplicada ?? false);

        #endregion
        /// <summary>
        /// Zeroes every stored total so the getters recompute from the lines.
        /// </summary>
        public void EnableComputedFields()
        {
            _totalDescuentos = 0;
            _totalImpuesto = 0;
            _totalVentaNeta = 0;
            _totalComprobante = 0;
        }

        // Método para convertir un pedido a factura de compra real
        public void ConvertirAFacturaCompra()
        {
            IdPedidoProveedorOrigen = IdFacturaCompra;
            EsPedidoProveedor = false;
            IdFacturaCompra = 0;
            EstadoPedido = null;
            // The order's stored totals are dropped so the invoice totals follow its current
            // lines.
            EnableComputedFields();
            DetalleFacturaCompras.ToList().ForEach(x =>
            {
                // Clearing the id and navigation detaches the lines from the order so they go with
                // the new invoice.
                x.IdFacturaCompra = 0;
                x.IdFacturaCompraNavigation = null;
                // IdFacturaCompra is already 0 here, so tax entries are also reset to 0.
                x.ImpuestoFacturaCompras.ToList().ForEach(a => a.IdFacturaCompra = IdFacturaCompra);
            });
            // Lines without a tax rate id take the code of their first tax entry, or stay null if
            // they have none.
            DetalleFacturaCompras
                .Where(x => string.IsNullOrEmpty(x.IdTarifaImpuesto))
                .ToList()
                .ForEach(x => x.IdTarifaImpuesto = x.ImpuestoFacturaCompras.FirstOrDefault()?.CodigoTarifa);
        }

        #region Propiedades para display en UI

        public string NombreContribuyente { get; set; }
        public string NombreUsuario { get; set; }

        #endregion
    }
}
