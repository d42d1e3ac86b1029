using System.ComponentModel.DataAnnotations;
using ERP_Frontend.Shared.Interfaces;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// DTO para transferir información de movimientos de caja
/// </summary>
public class MovimientoCajaDTO : IBranchInfoReplace
{
    public int IdMovimientoCaja { get; set; }
    public int Consecutivo { get; set; }
    public int IdContribuyente { get; set; }
    public DateTime FechaRegistro { get; set; }
    
    /// <summary>
    /// 1 is a deposit and 2 a withdrawal, matching TipoMovimientoTexto.
    /// </summary>
    [Required(ErrorMessage = "El tipo de movimiento es requerido")]
    [Range(1, 2, ErrorMessage = "Tipo de movimiento inválido")]
    public short TipoMovimiento { get; set; }
    
    [Required(ErrorMessage = "El detalle es requerido")]
    [StringLength(150, ErrorMessage = "El detalle no puede exceder 150 caracteres")]
    public string Detalle { get; set; } = null!;
    
    /// <summary>
    /// Because of this range, zero and negative amounts fail validation.
    /// </summary>
    [Required(ErrorMessage = "El monto es requerido")]
    [Range(0.01, double.MaxValue, ErrorMessage = "El monto debe ser mayor a cero")]
    public decimal Monto { get; set; }
    
    [Required(ErrorMessage = "El medio de pago es requerido")]
    [StringLength(2)]
    public string IdMedioPago { get; set; } = "01";
    
    [StringLength(50, ErrorMessage = "El número de autorización no puede exceder 50 caracteres")]
    public string? NumeroAutorizacion { get; set; }
    
    public int IdUsuario { get; set; }
    public int? IdDevolucionCliente { get; set; }
    public int? IdCierreCaja { get; set; }
    public bool Anulado { get; set; }    
    
    /// <summary>
    /// ID de usuario que modificó el registro
    /// </summary>
    public int? IdUsuarioModifica { get; set; }
    
    /// <summary>
    /// Fecha y hora de la modificación
    /// </summary>
    public DateTime? FechaModifica { get; set; }
    
    /// <summary>
    /// ID de usuario que anuló el movimiento
    /// </summary>
    public int? IdUsuarioAnula { get; set; }
    
    /// <summary>
    /// Fecha y hora de la anulación
    /// </summary>
    public DateTime? FechaAnula { get; set; }
    
    /// <summary>
    /// Nombre del usuario que registró el movimiento
    /// </summary>
    public string? NombreUsuario { get; set; }
    
    /// <summary>
    /// Nombre del usuario que modificó el movimiento
    /// </summary>
    public string? NombreUsuarioModifica { get; set; }
    
    /// <summary>
    /// Nombre del usuario que anuló el movimiento
    /// </summary>
    public string? NombreUsuarioAnula { get; set; }
    
    /// <summary>
    /// Nombre de la sucursal
    /// </summary>
    public string? NombreSucursal { get; set; }
    
    /// <summary>
    /// Nombre del terminal
    /// </summary>
    public string? NombreTerminal { get; set; }
    
    /// <summary>
    /// Nombre del medio de pago
    /// </summary>
    public string? NombreMedioPago { get; set; }
    
    /// <summary>
    /// Nombre del contribuyente/tercero
    /// </summary>
    public string? NombreContribuyente { get; set; }
    
    /// <summary>
    /// Información de la devolución asociada (si aplica)
    /// </summary>
    public DevolucionClienteDTO? IdDevolucionClienteNavigation { get; set; }
    
    /// <summary>
    /// Texto del tipo de movimiento (depósito o retiro)
    /// </summary>
    public string TipoMovimientoTexto => TipoMovimiento == 1 ? "Depósito" : "Retiro";

    [StringLength(3)]
    public string IdSucursal { get; set; } = null!;
    [StringLength(5)]
    public string IdTerminal { get; set; } = null!;

    /// <summary>
    /// Indica si el movimiento es con tarjeta
    /// </summary>
    public bool EsTarjeta => IdMedioPago == "02";

    public void ReplaceBranchInfo(SucursalDTO sucursalInfo)
    {
        // Does nothing unless the branch has enabled showing its details on receipts; a null
        // setting counts as off.
        if (!sucursalInfo.InfoDeSucursalEnTiquetes.GetValueOrDefault()) return;

        // Keeps the existing name when the branch name is empty.
        if (!string.IsNullOrEmpty(sucursalInfo.Nombre)) NombreContribuyente = sucursalInfo.Nombre;
    }
}
