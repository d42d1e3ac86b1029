using ERP_Frontend.Shared.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Supplier credit or debit note; the closing balance is derived from the opening balance and
    /// the type.
    /// </summary>
    public class ProveedorNotaDTO : IBranchInfoReplace
    {
        [Key]
        public int IdProveedorNota { get; set; }

        public int IdProveedor { get; set; }

        public short IdTipoNota { get; set; }

        public int IdUsuario { get; set; }

        [Column(TypeName = "date")]
        public DateOnly Fecha { get; set; }

        [StringLength(100)]
        public string? Detalle { get; set; }

        [Column(TypeName = "decimal(18, 2)")]
        public decimal Total { get; set; }

        [StringLength(1)]
        public string Origen { get; set; } = null!;

        public bool Eliminado { get; set; }

        public bool Cerrado { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime FechaRegistro { get; set; }

        public int IdCuenta { get; set; }

        [Column(TypeName = "decimal(18, 2)")]
        public decimal? SaldoAnterior { get; set; }

        [Column(TypeName = "decimal(18, 2)")]
        public decimal? SaldoActual
        {
            get
            {
                // Type 2 (debit) adds Total, type 1 (credit) subtracts it, others keep the
                // balance; a null opening balance gives null. E.g. 500 with a 100 debit gives 600.
                return IdTipoNota == 2 ? SaldoAnterior + Total : (IdTipoNota == 1 ? SaldoAnterior - Total : SaldoAnterior);
            }
            // Empty setter keeps the derived value for serializers.
            set { }
        }

        public string NombreProveedor { get; set; }
        public string ConsecutivoAfecta { get; set; }
        public string NombreUsuario { get; set; }
        public string TipoNota
        {
            get
            {
                // Text form of IdTipoNota: 1 Crédito, 2 Débito, otherwise empty.
                return IdTipoNota == 1 ? "Crédito" : (IdTipoNota == 2 ? "Débito" : "");
            }
        }
        public string NombreContribuyente { get; set; }

        public void ReplaceBranchInfo(SucursalDTO sucursalInfo)
        {
            // Branch name replaces the taxpayer name only when the branch enables its info on
            // receipts and has a name; null counts as disabled.
            if (!sucursalInfo.InfoDeSucursalEnTiquetes.GetValueOrDefault()) return;
            if (!string.IsNullOrEmpty(sucursalInfo.Nombre)) NombreContribuyente = sucursalInfo.Nombre;
        }
    }
}
