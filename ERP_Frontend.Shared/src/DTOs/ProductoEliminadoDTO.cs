using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

public class ProductoEliminadoDTO
{
    public long IdProducto { get; set; }
    
    /// <summary>
    /// Codigo and Detalle default to empty strings, so they are never null on a new instance.
    /// </summary>
    public string Codigo { get; set; } = string.Empty;
    
    public string Detalle { get; set; } = string.Empty;
    
    public decimal PrecioUnitario { get; set; }
    
    public DateTime FechaModifica { get; set; }
    
    /// <summary>
    /// The modifying user may be unknown; the name is shown alongside.
    /// </summary>
    public int? IdUsuarioModifica { get; set; }
    
    public string? NombreUsuarioModifica { get; set; }
}
