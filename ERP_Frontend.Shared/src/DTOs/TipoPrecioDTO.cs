using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

public partial class TipoPrecioDTO
{
    public short IdTipoPrecio { get; set; }

    [StringLength(30)]
    public string Nombre { get; set; } = null!;

    /// <summary>
    /// Optional ordering value. Null means no priority was given.
    /// </summary>
    public short? Prioridad { get; set; }

    /// <summary>
    /// A newly built instance is active unless a caller sets this to false.
    /// </summary>
    public bool Activo { get; set; } = true;

    public int? IdContribuyente { get; set; }
    /// <summary>
    /// Branch scope for this price type, which can be null.
    /// </summary>
    public string? IdSucursal { get; set; }


    // Computed property
    public bool EsGlobal => IdContribuyente == null;

    // Navigation property
    public virtual ICollection<ProductoPrecioDTO> ProductoPrecios { get; set; } = new List<ProductoPrecioDTO>();
}
