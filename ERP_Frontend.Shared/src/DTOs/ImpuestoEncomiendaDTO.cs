using System.ComponentModel.DataAnnotations;
using ERP_Frontend.Shared.UI.Interfaces;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Tax line of a shipment; only the key differs from the shared base.
/// </summary>
public class ImpuestoEncomiendaDTO : ImpuestoDocumento
{
    [Key]
    public long IdEncomienda { get; set; }
}
