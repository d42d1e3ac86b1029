/*
 * Models a customer return that links a source invoice to an affected invoice, with voiding data
 * and, for TipoDevolucion 2, a running credit balance. AplicaCredito governs what two properties
 * expose. When it is false, ConsecutivoAfecta reads as an empty string and SaldoDocumentoAfecta as
 * zero, while their backing fields keep whatever was set. Clone copies every data property into a
 * new instance. ReplaceBranchInfo overwrites the name on the voiding invoice with the branch name
 * when the branch asks for its info on tickets.
 */
using ERP_Frontend.Shared.Interfaces;
using Microsoft.AspNetCore.JsonPatch;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace ERP_Frontend.Shared.DTOs;

public class DevolucionClienteDTO : ICloneable, IBranchInfoReplace
{
    // ==================== PROPIEDADES DE BD ====================
    public int IdDevolucionCliente { get; set; }
    
    public int IdContribuyente { get; set; }
    
    public int? IdReceptor { get; set; }
    
    [Required]
    public long IdFacturaOrigen { get; set; }
    
    public long IdFacturaAfecta { get; set; }
    
    public int IdUsuario { get; set; }
    
    public int? IdNota { get; set; }
    
    public bool AplicaCredito { get; set; }
    
    public DateTime FechaRegistro { get; set; }
    
    public string? IdentificacionCliente { get; set; }
    
    public string? NombreCliente { get; set; }
    
    public string? ConsecutivoOrigen { get; set; }
    
    public int IdCuenta { get; set; }
    
    /// <summary>
    /// Keeps the raw value even while AplicaCredito is false, so switching credit back on exposes
    /// it again; set AplicaCredito before reading ConsecutivoAfecta.
    /// </summary>
    private string? _consecutivoAfecta;
    public string? ConsecutivoAfecta 
    { 
        get => AplicaCredito ? _consecutivoAfecta : "";
        set => _consecutivoAfecta = value;
    }
    
    public int? Consecutivo { get; set; }

    /// <summary>
    /// Uses the same masking as _consecutivoAfecta: with AplicaCredito false the getter returns
    /// zero, so a stored 250.00 reads as 0 until AplicaCredito becomes true.
    /// </summary>
    private decimal _saldoDocumentoAfecta;
    public decimal SaldoDocumentoAfecta
    {
        get => AplicaCredito ? _saldoDocumentoAfecta : decimal.Zero;
        set => _saldoDocumentoAfecta = value;
    } 
    
    public string? ConsecutivoAnulacion { get; set; } 

    public string? NombreUsuario { get; set; }

    public decimal TotalAnulacion { get; set; }

    [StringLength(200)]
    public string? Descripcion { get; set; }

    /// <summary>
    /// Defaults to 1, and MontoDisponible is nonzero only when this is 2; for example, MontoTotal
    /// 100 and MontoUtilizado 30 give 70 for type 2 but 0 for type 1.
    /// </summary>
    public byte TipoDevolucion { get; set; } = 1;

    public decimal MontoTotal { get; set; }

    public decimal MontoUtilizado { get; set; }

    /// <summary>
    /// Monto disponible para aplicar (Calculado: MontoTotal - MontoUtilizado)
    /// </summary>
    [NotMapped]
    public decimal MontoDisponible => TipoDevolucion == 2 ? (MontoTotal - MontoUtilizado) : decimal.Zero;

    [StringLength(5)]

    public string? IdTerminal { get; set; }
    
    public bool Anulado { get; set; }
    
    public DateTime? FechaAnula { get; set; }
    
    public int? IdUsuarioAnula { get; set; }
    
    public string? NombreUsuarioAnula { get; set; }
    
    [StringLength(500)]
    public string? MotivoAnulacion { get; set; }
    
    public long? IdFacturaAnulacionReversion { get; set; }
    
    public string? ConsecutivoAnulacionReversion { get; set; }
    
    // ==================== NAVEGACIÓN A FACTURA ANULACIÓN ====================
    
    /// <summary>
    /// Factura de la devolución (nota de crédito)
    /// </summary>
    [NotMapped]
    public virtual FacturaDTO? IdFacturaOrigenNavigation { get; set; }
    
    /// <summary>
    /// Factura afectada por la devolución
    /// </summary>
    [NotMapped]
    public virtual FacturaDTO? IdFacturaAfectaNavigation { get; set; }
    
    /// <summary>
    /// Factura de anulación/reversa (cuando se anula la devolución)
    /// </summary>
    public virtual FacturaDTO? IdFacturaAnulacionNavigation { get; set; }

    public int? IdCierreCaja { get; set; }

    #region Clonacion

    public object Clone()
    {
        // Assignments run in initializer order, so the masked ConsecutivoAfecta and
        // SaldoDocumentoAfecta values written early are later replaced by the raw backing fields.
        // This keeps hidden values intact when AplicaCredito is false. The navigation properties
        // are assigned as they are, with no Clone call on the invoices they point to.
        var clone = new DevolucionClienteDTO()
        {
            AplicaCredito = this.AplicaCredito,
            ConsecutivoAfecta= this.ConsecutivoAfecta,
            ConsecutivoAnulacion = this.ConsecutivoAnulacion,
            ConsecutivoOrigen = this.ConsecutivoOrigen,
            FechaRegistro = this.FechaRegistro,
            IdContribuyente = this.IdContribuyente,
            IdCuenta= this.IdCuenta,
            IdDevolucionCliente = this.IdDevolucionCliente,
            IdentificacionCliente = this.IdentificacionCliente,
            IdFacturaAfecta = this.IdFacturaAfecta,
            IdFacturaAfectaNavigation = this.IdFacturaAfectaNavigation,
            IdFacturaAnulacionNavigation= this.IdFacturaAnulacionNavigation,
            IdFacturaOrigen= this.IdFacturaOrigen,
            IdFacturaOrigenNavigation= this.IdFacturaOrigenNavigation,
            IdNota = this.IdNota,
            IdReceptor = this.IdReceptor,
            IdUsuario = this.IdUsuario,
            NombreCliente = this.NombreCliente,   
            NombreUsuario = this.NombreUsuario,
            SaldoDocumentoAfecta = this.SaldoDocumentoAfecta,
            TotalAnulacion = this.TotalAnulacion,
            _consecutivoAfecta = this._consecutivoAfecta,
            _saldoDocumentoAfecta = this._saldoDocumentoAfecta,
            Descripcion = this.Descripcion,
            Consecutivo = this.Consecutivo,
            TipoDevolucion = this.TipoDevolucion,
            MontoTotal = this.MontoTotal,
            MontoUtilizado = this.MontoUtilizado,
            Anulado = this.Anulado,
            FechaAnula = this.FechaAnula,
            IdUsuarioAnula = this.IdUsuarioAnula,
            NombreUsuarioAnula = this.NombreUsuarioAnula,
            MotivoAnulacion = this.MotivoAnulacion,
            IdFacturaAnulacionReversion = this.IdFacturaAnulacionReversion,
            ConsecutivoAnulacionReversion = this.ConsecutivoAnulacionReversion,
            IdCierreCaja = this.IdCierreCaja
        };
                
        return clone;
    }

    public void ReplaceBranchInfo(SucursalDTO sucursalInfo)
    {
        // GetValueOrDefault treats a null flag as false, so the method does nothing unless the
        // branch explicitly enables its info on tickets.
        if (!sucursalInfo.InfoDeSucursalEnTiquetes.GetValueOrDefault())
            return;

        // Requires IdFacturaAnulacionNavigation to be loaded whenever the flag is on and the
        // branch has a name; an empty or null name leaves RNombre unchanged.
        if (!string.IsNullOrEmpty(sucursalInfo.Nombre))
            IdFacturaAnulacionNavigation!.RNombre = sucursalInfo.Nombre;
    }

    #endregion
}
