using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// One movement in a supplier ledger; balance before, amount and balance after.
    /// </summary>
    public class ProveedorBalanceDTO
    {
        [Key]
        public int IdBalance { get; set; }

        public int IdProveedor { get; set; }

        [StringLength(200)]
        public string? Detalle { get; set; }

        [Column(TypeName = "decimal(18, 2)")]
        public decimal Monto { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime FechaRegistro { get; set; }

        [Column(TypeName = "decimal(18, 2)")]
        public decimal SaldoActual { get; set; }

        [Column(TypeName = "decimal(18, 2)")]
        public decimal SaldoAnterior { get; set; }

        /// <summary>
        /// The optional ids show whether a receipt, a note or an account caused the movement.
        /// </summary>
        public int? IdRecibo { get; set; }

        public int? IdNota { get; set; }

        public int? IdCuenta { get; set; }
    }
}
