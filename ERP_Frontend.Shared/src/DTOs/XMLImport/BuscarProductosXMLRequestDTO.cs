using System.Collections.Generic;

namespace ERP_Frontend.Shared.DTOs.XMLImport;

/// <summary>
/// Request DTO para buscar productos existentes que coincidan con las líneas de un XML
/// </summary>
public class BuscarProductosXMLRequestDTO
{
    /// <summary>
    /// Lines from an XML invoice are matched against this taxpayer's products. IdProveedor may be
    /// null.
    /// </summary>
    public int IdContribuyente { get; set; }
    public string IdSucursal { get; set; } = string.Empty;
    public int? IdProveedor { get; set; }
    public string IdentificacionEmisor { get; set; } = string.Empty;
    public List<XMLLineaDetalleDTO> Lineas { get; set; } = new();
}

/// <summary>
/// Request DTO para verificar si una clave de XML ya existe como factura de compra
/// </summary>
public class VerificarClaveRequestDTO
{
    /// <summary>
    /// The key is checked only within the given taxpayer.
    /// </summary>
    public int IdContribuyente { get; set; }
    public string Clave { get; set; } = string.Empty;
}

/// <summary>
/// Request DTO para guardar códigos de proveedor en ProductosCodigos
/// </summary>
public class GuardarCodigosProveedorRequestDTO
{
    public List<ProductoCodigoProveedorDTO> Productos { get; set; } = new();
}

/// <summary>
/// DTO para un producto con su código de proveedor a guardar
/// </summary>
public class ProductoCodigoProveedorDTO
{
    /// <summary>
    /// Links a supplier's commercial code to a product. UnidadesCaja is relevant when EsCaja is
    /// true.
    /// </summary>
    public long IdProducto { get; set; }
    public int? IdProveedor { get; set; }
    public string CodigoComercial { get; set; } = string.Empty;
    public bool EsCaja { get; set; }
    public decimal? UnidadesCaja { get; set; }
}

public class VerificarClaveResponseDTO
{
    /// <summary>
    /// When Existe is false, the id and import date are null.
    /// </summary>
    public bool Existe { get; set; }
    public long? IdFacturaCompra { get; set; }
    public DateTime? FechaImportacion { get; set; }
}
