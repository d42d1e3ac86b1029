using ERP_Frontend.Shared.Extensions;
using ERP_Frontend.Shared.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Numerics;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Stock adjustment header. TipoDocumento 2 marks a physical stock count, which EsBorrador and
    /// EstaAplicado read together with Estado (1 draft, 2 applied).
    /// </summary>
    public class AjusteDTO: IBranchInfoReplace
    {
        public int IdAjuste { get; set; }

        public int IdUsuario { get; set; }

        private decimal _subtotal = 0;
        public decimal Subtotal {
            get
            {
                // A stored value wins only when it is above zero. Zero or negative falls back to
                // the sum of the line totals, so an explicit zero cannot be kept. AjusteDetalles
                // must be assigned before the fallback runs.
                return _subtotal > 0 ? _subtotal : AjusteDetalles.Count > 0 ? AjusteDetalles.Sum(x => x.MontoTotalLinea) : 0;
            }
            set
            {
                _subtotal = value;
            }
        }

        private decimal _impuesto = 0;
        public decimal Impuesto {
            get
            {
                return _impuesto > 0 ? _impuesto : AjusteDetalles.Count > 0 ? AjusteDetalles.Sum(x => x.TotalImpuesto) : 0;
            }
            set {
                _impuesto = value;
            }
        }

        private decimal _total = 0;
        public decimal Total {
            get
            {
                // The fallback adds line taxes to line totals, e.g. lines of 1000 with 130 tax
                // give 1130. It reads the lines directly, not Subtotal or Impuesto.
                return _total > 0 ? _total : AjusteDetalles.Count > 0 ? (AjusteDetalles.Sum(x => x.TotalImpuesto) + AjusteDetalles.Sum(x => x.MontoTotalLinea)) : 0;
            }
            set {
                _total = value;
            }
        }

        [Required(AllowEmptyStrings = false, ErrorMessage = "El detalle es requerido")]
        [StringLength(100)]
        public string Detalle { get; set; } = null!;

        public DateTime FechaRegistro { get; set; }

        public DateTime? FechaModifica { get; set; }

        public int IdContribuyente { get; set; }

        public virtual ICollection<AjusteDetalleDTO> AjusteDetalles { get; set; } = null!;

        public bool? Anulado { get; set; }

        public byte TipoDocumento { get; set; } = AjusteTipoDocumento.Ajuste;

        public int? IdUsuarioAnula { get; set; }

        public DateTime? FechaAnula { get; set; }

        public string? IdSucursal { get; set; }

        public string? NombreUsuario { get; set; }
        public string? NombreUsuarioAnula { get; set; }

        public string? NombreContribuyente { get; set; }

        public int? Consecutivo { get; set; }

        public int? IdCategoriaAjuste { get; set; }

        public string? NombreCategoriaAjuste { get; set; }

        public byte? Estado { get; set; }

        public int? IdUsuarioAplica { get; set; }
        public DateTime? FechaAplica { get; set; }

        public int? IdProveedor { get; set; }
        public int? IdDepartamento { get; set; }
        public int? IdLinea { get; set; }

        public string? NombreUsuarioAplica { get; set; }
        public string? NombreProveedor { get; set; }
        public string? NombreDepartamento { get; set; }
        public string? NombreLinea { get; set; }

        /// <summary>
        /// Indica si el ajuste está en estado Borrador (solo para tomas físicas)
        /// </summary>
        public bool EsBorrador => TipoDocumento == AjusteTipoDocumento.TomaFisica && Estado == AjusteEstado.Borrador;

        /// <summary>
        /// Indica si el ajuste está aplicado (solo para tomas físicas)
        /// </summary>
        public bool EstaAplicado => TipoDocumento == AjusteTipoDocumento.TomaFisica && Estado == AjusteEstado.Aplicado;

        public void ReplaceBranchInfo(SucursalDTO sucursalInfo) {
            // Only an explicit true applies. Null or false leaves the taxpayer name untouched, and
            // an empty branch name also keeps it.
            if (sucursalInfo.InfoDeSucursalEnTiquetes != true)
                return;

            if (!string.IsNullOrEmpty(sucursalInfo.Nombre))
                NombreContribuyente = sucursalInfo.Nombre;
        }
    }
}
