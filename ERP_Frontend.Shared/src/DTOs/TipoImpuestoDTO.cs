using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

public partial class TipoImpuestoDTO
{
    [StringLength(2)]
    public string IdTipoImpuesto { get; set; } = null!;

    [StringLength(100)]
    public string Nombre { get; set; } = null!;

    /// <summary>
    /// Tax rate attached to this tax type.
    /// </summary>
    public decimal Porcentaje { get; set; }

    /// <summary>
    /// Nullable so that Required rejects a missing value, while false still passes validation.
    /// </summary>
    [Required]
    public bool? Estado { get; set; }
}
