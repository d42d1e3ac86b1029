using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Catalogue of units of measure, keyed by unit code.
/// </summary>
public class MedidaDTO
{
    [StringLength(15)]
    public string UnidadMedida { get; set; } = null!;

    [StringLength(80)]
    public string Descripcion { get; set; } = null!;
}
