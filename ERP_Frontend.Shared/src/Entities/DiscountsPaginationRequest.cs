namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de descuentos con filtros específicos
    /// </summary>
    public class DiscountsPaginationRequest : PaginationRequest
    {
        /// <summary>ID del receptor/cliente para filtrar</summary>
        public int? IdReceptor { get; set; }
        
        /// <summary>ID del proveedor para filtrar</summary>
        public int? IdProveedor { get; set; }
        
        /// <summary>ID del contribuyente</summary>
        public int? IdContribuyente { get; set; }
        
        /// <summary>ID del origen del descuento</summary>
        public string? IdOrigenDescuento { get; set; }
    }
}
