using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ERP_Frontend.Shared.Interfaces;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Payment receipt to a supplier; when payables are attached, the paid amount and the description
/// are both derived from them.
/// </summary>
public class ProveedorReciboDTO : IBranchInfoReplace
{
    public ProveedorReciboDTO()
    {
        ProveedorBalances = new HashSet<ProveedorBalanceDTO>();
        ProveedorReciboDetalles = new HashSet<ProveedorReciboDetalleDTO>();
        cuentasPorPagar = [];
        Cerrado = false;
    }

    [StringLength(200)]
    public string MontoLetras { get; set; } = null;

    public virtual ICollection<CuentaPorPagarDTO> cuentasPorPagar { get; set; }

    [Key]
    public int IdRecibo { get; set; }

    [Required(AllowEmptyStrings = false, ErrorMessage = "Seleccione un medio de pago"), StringLength(2)]
    public string IdMedioPago { get; set; } = null;

    public int IdContribuyente { get; set; }

    public int IdUsuario { get; set; }

    public int IdProveedor { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime FechaRegistro { get; set; }

    private decimal _abono;

    [Range(0.01, double.PositiveInfinity, ErrorMessage = "El monto mínimo de abono es {1}")]
    public decimal Abono
    {
        get
        {
            // Once any payable is attached, the stored value is overwritten by the sum of their
            // payments, so a value set directly only survives while the list is empty. Example:
            // payments of 40 and 60 give 100.
            if (cuentasPorPagar?.Count > 0)
            {
                _abono = cuentasPorPagar.Sum(x => x.Abono);
            }
            return _abono;
        }
        set
        {
            _abono = value;
            // Negative input is clamped to zero rather than rejected, so the range check below
            // sees 0 and reports the minimum.
            if (_abono < 0)
            {
                _abono = 0;
            }
        }
    }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? Intereses { get; set; }

    /// <summary>
    /// Always computed; the empty setter only lets serializers and binders write without error.
    /// Example: payment 100 with interest 5 gives 105.
    /// </summary>
    public decimal MontoRecibo { get => Abono + (Intereses ?? 0); set { } }

    private string _detalle;
    private string _detalleSet;
    [StringLength(900)]
    public string Detalle
    {
        // Rebuilt on every read so it follows the current payables.
        get
        {
            setDetalle();
            return _detalle;
        }
        set
        {
            // Stored apart from the built text; a non-empty value here replaces the generated
            // description on the next read.
            _detalleSet = value;
        }
    }

    [StringLength(40)]
    public string Numero { get; set; }

    [StringLength(50)]
    public string Banco { get; set; }

    [Column(TypeName = "decimal(18, 2)")]
    public decimal? Monto { get; set; }

    public bool Cerrado { get; set; }

    public bool Eliminado { get; set; }

    [StringLength(3)]
    public string IdSucursal { get; set; }

    [StringLength(5)]
    public string IdTerminal { get; set; }

    public bool? Anulado { get; set; }

    public int? IdUsuarioAnula { get; set; }

    public DateTime? FechaAnula { get; set; }

    public DateOnly? FechaPago { get; set; }

    public virtual ICollection<ProveedorBalanceDTO> ProveedorBalances { get; set; }
    public virtual ICollection<ProveedorReciboDetalleDTO> ProveedorReciboDetalles { get; set; }

    public string NombreProveedor { get; set; }
    public decimal SaldoAnteriorProveedor { get; set; }
    /// <summary>
    /// Derived from the payment, which may itself be derived from the payables; assigned values are
    /// discarded.
    /// </summary>
    public decimal SaldoNuevoProveedor { get => SaldoAnteriorProveedor - Abono; set { } }
    public string NombreUsuario { get; set; }
    public string NombreContribuyente { get; set; }
    public string NombreUsuarioAnula { get; set; }

    private void setDetalle()
    {
        // Cleared first so repeated reads do not append the same text twice.
        _detalle = "";
        // cuentas por pagar que se cancelan
        List<CuentaPorPagarDTO> documentosCancela = cuentasPorPagar.Where(x => x.Cancela).ToList();
        if (documentosCancela?.Count() > 0)
        {
            _detalle += "Cancela documentos: " + $"{string.Join(", ", documentosCancela.Select(x => x.NumeroFactura))} ";
        }
        // cuentas por pagar con abonos parciales
        List<CuentaPorPagarDTO> documentosAbona = cuentasPorPagar.Where(x => x.Abono > 0 && !x.Cancela).ToList();
        if (documentosAbona?.Count() > 0)
        {
            _detalle += "Abona a documentos: " + $"{string.Join(", ", documentosAbona.Select(x => x.NumeroFactura))} ";
        }

        // A non-empty assigned description wins over the generated one; an empty string falls back
        // to the generated text.
        if (!string.IsNullOrEmpty(_detalleSet))
        {
            _detalle = _detalleSet;
        }
    }

    public void ReplaceBranchInfo(SucursalDTO sucursalInfo)
    {
        // Only a flag that is exactly true applies the branch name; null or false leaves the
        // taxpayer name as it is.
        if (sucursalInfo.InfoDeSucursalEnTiquetes != true)
            return;

        if (!string.IsNullOrEmpty(sucursalInfo.Nombre)) NombreContribuyente = sucursalInfo.Nombre;
    }
}
