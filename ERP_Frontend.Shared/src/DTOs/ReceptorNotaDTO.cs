using System.ComponentModel.DataAnnotations;
using ERP_Frontend.Shared.Interfaces;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Debit or credit note on a customer account.
/// </summary>
public class ReceptorNotaDTO : IBranchInfoReplace
{
    public ReceptorNotaDTO(){}

    [Key]
    public int IdReceptorNota { get; set; }

    [Required]
    public short IdTipoNota { get; set; }

    [Required]
    public int IdReceptor { get; set; }

    public int IdUsuario { get; set; }

    public DateOnly Fecha { get; set; }

    [Required(AllowEmptyStrings = false, ErrorMessage = "El detalle es requerido.")]
    [StringLength(100)]
    public string Detalle { get; set; }

    [Required]
    [Range(0.01, Double.PositiveInfinity, ErrorMessage = "El monto mínimo es {1}")]
    public decimal Total { get; set; }

    public decimal? SaldoAnterior { get; set; }

    public decimal? SaldoActual
    {
        get
        {
            // Type 2 raises the balance and type 1 lowers it; any other type leaves it unchanged.
            // A missing prior balance yields null. Example: prior 500 with a debit of 50 gives
            // 550.
            return IdTipoNota == 2 ? SaldoAnterior + Total
                    : IdTipoNota == 1 ? SaldoAnterior - Total
                    : SaldoAnterior;
        }
        // Computed only; values written to it are ignored.
        set { }
    }

    public bool Eliminado { get; set; }

    public bool Cerrado { get; set; }

    public DateTime FechaRegistro { get; set; }

    [Required]
    public int IdCuenta { get; set; }

    public string NombreCliente { get; set; }

    public string ConsecutivoAfecta { get; set; }

    public string NombreUsuario { get; set; }

    /// <summary>
    /// Type 1 is credit and type 2 is debit, matching the balance arithmetic above; other types
    /// show empty.
    /// </summary>
    public string TipoNota => IdTipoNota == 1 ? "Crédito" : IdTipoNota == 2 ? "Débito" : "";

    public string NombreContribuyente { get; set; }

    public void ReplaceBranchInfo(SucursalDTO sucursalInfo)
    {
        // Applies the branch name only when the flag is exactly true.
        if (sucursalInfo.InfoDeSucursalEnTiquetes != true)
            return;

        if (!string.IsNullOrEmpty(sucursalInfo.Nombre)) NombreContribuyente = sucursalInfo.Nombre;
    }
}
