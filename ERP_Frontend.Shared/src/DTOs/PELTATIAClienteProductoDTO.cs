using System;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Line of a billing note tied to one client and product, with an optional link to a pending
/// billing document.
/// </summary>
public class PELTATIAClienteProductoDTO
{
    public int IdPELTATIAClienteProducto { get; set; }

    public int IdContribuyente { get; set; }

    public long IdProducto { get; set; }

    public string? CodigoProducto { get; set; }

    public string? DetalleProducto { get; set; }

    public decimal? PrecioUnitario { get; set; }

    public int? IdPELTATIADocumentoPendiente { get; set; }

    /// <summary>
    /// Term in months; kept alongside an explicit due date that may be null.
    /// </summary>
    public int PlazoMeses { get; set; }

    public DateTime? FechaVencimiento { get; set; }

    public DateTime FechaRegistro { get; set; }

    public DateTime? FechaModifica { get; set; }
}
