namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de copias de facturas de compra
    /// </summary>
    public class FacturaCompraPaginationRequest : PaginationRequest
    {
        /// <summary>ID del proveedor (obligatorio)</summary>
        public int IdProveedor { get; set; }
        
        /// <summary>Filtrar solo pedidos</summary>
        public bool? EsPedidoProveedor { get; set; }
        
        /// <summary>Número consecutivo para búsqueda</summary>
        public string? Consecutivo { get; set; }
        
        /// <summary>Filtro específico de estado de pedido (para pestañas del frontend)
        /// 1 = Pendiente (Aceptado=false AND Cancelado=false)
        /// 2 = Aceptado (Aceptado=true AND Cancelado=false)
        /// 3 = Cancelado (Cancelado=true)</summary>
        public int? EstadoPedidoFiltro { get; set; }
    }
}
