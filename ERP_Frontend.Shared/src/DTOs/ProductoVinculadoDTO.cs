using System;
using System.Collections.Generic;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// DTO para representar la vinculación de un producto con otro contribuyente/sucursal
    /// </summary>
    public class ProductoVinculadoDTO
    {
        /// <summary>
        /// One product in a cross-taxpayer group; rows sharing IdGrupoProducto are linked copies.
        /// </summary>
        public long IdProductoVinculacion { get; set; }
        public Guid IdGrupoProducto { get; set; }
        public long IdProducto { get; set; }
        public int IdContribuyente { get; set; }
        
        // Campos de precio copiados del origen
        public decimal? CostoReal { get; set; }
        public decimal? PrecioLista { get; set; }
        public decimal PrecioUnitario { get; set; }
        public string IdMoneda { get; set; }
        public string? CodigoCabys { get; set; }
        public decimal PrecioVentaConImpuestos { get; set; }
        public string IdTipoImpuesto { get; set; }
        public string IdTarifaImpuesto { get; set; }
        public string? IdSucursal { get; set; }
        
        // Campos adicionales para visualización
        public string NombreContribuyente { get; set; } = "";
        public string Codigo { get; set; } = "";
        public string Detalle { get; set; } = "";
        public string NombreSucursal { get; set; } = "";
    }

    /// <summary>
    /// Request para vincular un producto con otro contribuyente/sucursal
    /// </summary>
    public class VincularProductosRequestDTO
    {
        /// <summary>
        /// ID del producto origen (el más antiguo del grupo)
        /// </summary>
        public long IdProductoOrigen { get; set; }
        
        /// <summary>
        /// ID del producto destino (el que se copiará)
        /// </summary>
        public long IdProductoDestino { get; set; }
        
        /// <summary>
        /// ID del contribuyente destino
        /// </summary>
        public int IdContribuyenteDestino { get; set; }
    }

    /// <summary>
    /// DTO para la vista previa de sincronización de precios
    /// </summary>
    public class SincronizacionPreviewDTO
    {
        /// <summary>
        /// Previews one linked product's sync before it is applied.
        /// </summary>
        public long IdProductoDestino { get; set; }
        public int IdContribuyenteDestino { get; set; }
        public string NombreContribuyente { get; set; } = "";
        public string NombreSucursal { get; set; } = "";
        
        // Información del producto
        public string CodigoProducto { get; set; } = "";
        public string DetalleProducto { get; set; } = "";
        
        // ¿Hay cambios pendientes?
        public bool TieneCambios { get; set; }
        
        // Lista de campos que cambiarían
        public List<CambioCampoDTO> Cambios { get; set; } = new();
        
        // Error si no se puede sincronizar
        public bool ProductoNoEncontrado { get; set; }
    }

    /// <summary>
    /// DTO para representar un cambio individual en un campo
    /// </summary>
    public class CambioCampoDTO
    {
        /// <summary>
        /// Values are kept as display strings so fields of any type fit one list.
        /// </summary>
        public string NombreCampo { get; set; } = "";
        public string ValorActual { get; set; } = "";
        public string ValorNuevo { get; set; } = "";
        /// <summary>
        /// Lets the preview show all fields while marking only those that would change.
        /// </summary>
        public bool EsDiferente { get; set; }
    }

    /// <summary>
    /// DTO simplificado de contribuyente para selección
    /// </summary>
    public class ContribuyenteSimpleDTO
    {
        public int IdContribuyente { get; set; }
        public string Nombre { get; set; } = "";
        public string IdentificacionNumero { get; set; } = "";
    }

    /// <summary>
    /// Request para buscar productos por código/detalle en múltiples contribuyentes
    /// </summary>
    public class BuscarProductosVinculacionRequestDTO
    {
        /// <summary>
        /// Taxpayer whose products are searched; Busqueda matches code or description.
        /// </summary>
        public int IdContribuyente { get; set; }
        public string Busqueda { get; set; } = "";
    }

    /// <summary>
    /// DTO simplificado de sucursal para selección
    /// </summary>
    public class SucursalSimpleDTO
    {
        public string IdSucursal { get; set; } = "";
        public string Nombre { get; set; } = "";
    }

    /// <summary>
    /// DTO para cargar la lista de productos vinculados de un contribuyente
    /// Incluye productos con al menos otra vinculación (GRUPOS)
    /// </summary>
    public class ProductoVinculadoResumenDTO
    {
        public long IdProducto { get; set; }
        public string Codigo { get; set; } = "";
        public string Detalle { get; set; } = "";
        public Guid IdGrupoProducto { get; set; }
        public string? IdSucursal { get; set; }
        public string NombreSucursal { get; set; } = "";
        /// <summary>
        /// Count of linked taxpayers; names and ids below describe the same set.
        /// </summary>
        public int ContribuyentesVinculados { get; set; }
        public string NombresContribuyentes { get; set; } = "";
        public List<int> ContribuyenteIdsVinculados { get; set; } = new();
        /// <summary>
        /// True when at least one linked copy differs from the source.
        /// </summary>
        public bool TieneCambiosPendientes { get; set; }
    }
    
    /// <summary>
    /// Request para sincronizar precios masivamente
    /// </summary>
    public class SincronizarMasivoRequestDTO
    {
        /// <summary>
        /// Source products whose groups get synced in one request.
        /// </summary>
        public List<long> IdProductosOrigen { get; set; } = new();
    }
    
    /// <summary>
    /// Resultado de sincronización masiva
    /// </summary>
    public class SincronizacionResultDTO
    {
        /// <summary>
        /// Synced, skipped and failed counts, with one message per notable item.
        /// </summary>
        public int ProductosSincronizados { get; set; }
        public int ProductosOmitidos { get; set; }
        public int Errores { get; set; }
        public List<string> Mensajes { get; set; } = new();
    }
}
