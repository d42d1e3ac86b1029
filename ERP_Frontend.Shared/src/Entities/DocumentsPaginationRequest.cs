using System;

namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de documentos con filtros específicos
    /// </summary>
    public class DocumentsPaginationRequest : PaginationRequest
    {
        /// <summary>Fecha de inicio del rango</summary>
        public DateTime startDate { get; set; }
        
        /// <summary>Fecha de fin del rango</summary>
        public DateTime endDate { get; set; }
        
        /// <summary>Número consecutivo específico</summary>
        public string numeroConsecutivo { get; set; }
        
        /// <summary>Tipos de documento a incluir</summary>
        public string[] idTipoDocumento { get; set; }
        
        /// <summary>Número de identificación del cliente</summary>
        public string identificacionCliente { get; set; }
        
        /// <summary>ID del cierre de caja</summary>
        public int? IdCierreCaja { get; set; }
        
        /// <summary>ID del receptor/cliente</summary>
        public int? IdReceptor { get; set; }
        
        /// <summary>Condición de venta</summary>
        public string condicionVenta { get; set; }
    }
}
