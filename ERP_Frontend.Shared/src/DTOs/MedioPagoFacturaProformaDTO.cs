using System.ComponentModel.DataAnnotations;
using ERP_Frontend.Shared.UI.Interfaces;


namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Payment line of a quote; only the key differs from the shared base.
/// </summary>
public class MedioPagoFacturaProformaDTO : MedioPagoDocumento
{
    [Key]
    public long IdFacturaProforma { get; set; }
}
