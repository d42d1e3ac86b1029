/*
 * Holds one customer receipt and spreads its MontoRecibo over the customer's open receivables in
 * cuentasPorCobrar. onAbonoChange clears every receivable, applies the amount oldest first through
 * each receivable's AplicarAbono, and then totals Abono, Intereses and TotalDescuento from them.
 * Detalle and SaldoNuevoCliente are computed on every read from that same state, so they reflect
 * the last distribution. ReplaceBranchInfo lets branch settings swap the taxpayer name shown on
 * the receipt.
 */
using ERP_Frontend.Shared.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace ERP_Frontend.Shared.DTOs
{
    public class ReceptorReciboDTO: IBranchInfoReplace
    {
        private string _detalle;
        private string? _detalleSet;

        public virtual ICollection<CuentaPorCobrarDTO> cuentasPorCobrar { get; set; }

        /// <summary>
        /// Starts every collection empty rather than null, because GetDetalle reads
        /// cuentasPorCobrar without a null check and depends on this.
        /// </summary>
        public ReceptorReciboDTO()
        {
            ReceptorBalances = new HashSet<ReceptorBalanceDTO>();
            ReceptorReciboDetalles = new HashSet<ReceptorReciboDetalleDTO>();
            MedioPagoRecibos = new List<MedioPagoReciboDTO>();
            cuentasPorCobrar = new List<CuentaPorCobrarDTO>();
            Cerrado = false;
        }

        [Key]
        public int IdRecibo { get; set; }
        public int IdContribuyente { get; set; }
        public int IdUsuario { get; set; }

        [Required(ErrorMessage = "Seleccione un Cliente")]
        public int IdReceptor { get; set; }
        public DateTime FechaRegistro { get; set; }
        [Required]
        [StringLength(200)]
        public string MontoLetras { get; set; } = null!;
        [Required]
        [StringLength(2)]
        public string IdMedioPago { get; set; } = null!;
        public decimal Abono { get; set; }
        /// <summary>
        /// Must run again after MontoRecibo or the receivable list changes, since nothing else
        /// redistributes the amount. With no receivables, Abono, Intereses and TotalDescuento keep
        /// whatever they held before.
        /// </summary>
        public void onAbonoChange() {
            var abonoRestante = MontoRecibo;
            if (cuentasPorCobrar?.Count>0) { 
                // Clearing every line first makes the method repeatable: running it twice with the
                // same MontoRecibo gives the same split instead of adding to earlier payments.
                cuentasPorCobrar.ToList().ForEach(x => {
                    x.Cancela = false;
                    x.Abono = 0;
                    x.AbonoIntereses = 0;
                });
                // Each receivable is offered what the previous one left over, oldest FechaRegistro
                // first. For example, if MontoRecibo is 100 and the first AplicarAbono returns 40,
                // the second receivable is offered 40.
                cuentasPorCobrar.OrderBy(x => x.FechaRegistro).ToList().ForEach(x => {
                    abonoRestante = x.AplicarAbono(abonoRestante);
                });
                // Receipt totals are sums over all receivables, so lines that received nothing add
                // zero.
                Abono = cuentasPorCobrar.Select(x => x.Abono).Sum();
                Intereses = cuentasPorCobrar.Select(x => x.AbonoIntereses).Sum();
                TotalDescuento = cuentasPorCobrar.Select(x => x.MontoDescuento).Sum();
            }
        }

        /// <summary>
        /// Acts only when the branch flag is true, with null counting as false, and keeps the
        /// current name when the branch name is empty.
        /// </summary>
        public void ReplaceBranchInfo(SucursalDTO sucursalInfo)
        {
            if (!(sucursalInfo.InfoDeSucursalEnTiquetes.GetValueOrDefault())) return;
            if (!string.IsNullOrEmpty(sucursalInfo.Nombre)) NombreContribuyente = sucursalInfo.Nombre;
        }

        public decimal? Intereses { get; set; }

        public decimal MontoRecibo { get; set; }

        [StringLength(2000)]
        public string Detalle { get =>GetDetalle(); set =>_detalleSet = value; }
        string GetDetalle()
        {
            _detalle = "";

            var cuentasCanceladas = cuentasPorCobrar.ToList().Where(x => x.Cancela).ToList();

            if (cuentasCanceladas != null && cuentasCanceladas.Count() > 0)
            {
                {
                    _detalle += $"Cancela documentos: {string.Join(", ", cuentasCanceladas.Select(x => x.ConsecutivoFactura))} ";
                }
            }

            // Cancelled receivables are excluded here, so a document appears in only one list. For
            // example, document 12 cancelled and document 15 partly paid give 'Cancela documentos:
            // 12 Abona a documentos: 15 '.
            var cuentasConAbono = cuentasPorCobrar.ToList().Where(x => x.Abono > 0 && !x.Cancela).ToList();
            if (cuentasConAbono != null && cuentasConAbono.Count() > 0)
            {
                _detalle += $"Abona a documentos: {string.Join(", ", cuentasConAbono.Select(x => x.ConsecutivoFactura))} ";
            }

            if (!string.IsNullOrEmpty(_detalleSet))
            {
                _detalle = $"{_detalleSet}";
            }



            // Cuts the result to 2000 characters, the same limit as the StringLength on Detalle,
            // whether the text was generated or assigned.
            int maxLength = 2000;

            if (_detalle.Length > maxLength)
            {
                _detalle = _detalle.Substring(0, maxLength);
            }

            return _detalle;
        }

        [StringLength(40)]
        public string? Numero { get; set; }
        [StringLength(50)]
        public string? Banco { get; set; }
        public decimal? Monto { get; set; }
        public bool Cerrado { get; set; }
        public bool Eliminado { get; set; }
        [StringLength(3)]
        public string IdSucursal { get; set; } = null!;
        
        [StringLength(5)]
        public string IdTerminal { get; set; } = null!;
        

        public virtual ICollection<ReceptorBalanceDTO> ReceptorBalances { get; set; }
        public virtual ICollection<ReceptorReciboDetalleDTO> ReceptorReciboDetalles { get; set; }
        public virtual ICollection<MedioPagoReciboDTO> MedioPagoRecibos { get; set; }


        public bool? Anulado { get; set; }
        public int? IdUsuarioAnula { get; set; }
        public DateTime? FechaAnula { get; set; }
        public decimal? TotalDescuento { get; set; }
        public int? IdCierreCaja { get; set; }

        public DateOnly? FechaPago { get; set; }


        public string? NombreCliente { get; set; }
        public decimal SaldoAnteriorCliente { get; set; }
        /// <summary>
        /// Always SaldoAnteriorCliente minus Abono, for example 500 - 120 = 380. Values assigned to
        /// it are discarded.
        /// </summary>
        public decimal SaldoNuevoCliente { get => SaldoAnteriorCliente - Abono; set { } }
        public string? NombreUsuario { get; set; }
        public string? NombreContribuyente { get; set; }
        public string? NombreUsuarioAnula { get; set; }
        public int? Consecutivo { get; set; }
    }

}
