using System;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

public class ProductoDescuentoDTO
{

    [Key]
    public int IdDescuento { get; set; }

    public long IdProducto { get; set; }

    public int IdUsuario { get; set; }

    /// <summary>
    /// Porcentaje and Monto are both kept; nothing here enforces that only one is used.
    /// </summary>
    public decimal Porcentaje { get; set; }

    public decimal Monto { get; set; }

    [StringLength(40)]
    public string? Descripcion { get; set; }

    /// <summary>
    /// Aplicar flags whether this discount is applied to the product.
    /// </summary>
    public bool Aplicar { get; set; }

    public DateTime FechaRegistro { get; set; }
}
