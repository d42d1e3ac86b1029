namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de proformas con filtros específicos
    /// </summary>
    public class ProformasPaginationRequest : PaginationRequest
    {
        /// <summary>Número consecutivo de la proforma</summary>
        public string numeroConsecutivo { get; set; }
        
        /// <summary>ID del receptor/cliente</summary>
        public string idReceptor { get; set; }
        
        /// <summary>Filtrar solo pedidos</summary>
        public bool? esPedido { get; set; }
        
        /// <summary>Filtrar solo consignaciones</summary>
        public bool? esConsignacion { get; set; }
        
        /// <summary>Tipo de pedido</summary>
        public int tipoPedido { get; set; }
        
        /// <summary>Tipo de documento temporal</summary>
        public string tipoDocumentoTemporal { get; set; }
    }
}
