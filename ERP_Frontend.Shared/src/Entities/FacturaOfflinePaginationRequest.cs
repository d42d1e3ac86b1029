using System;

namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de facturas offline
    /// </summary>
    public class FacturaOfflinePaginationRequest : PaginationRequest
    {
        /// <summary>
        /// Fecha de inicio del rango de búsqueda
        /// </summary>
        public DateTime? startDate { get; set; }

        /// <summary>
        /// Fecha de fin del rango de búsqueda
        /// </summary>
        public DateTime? endDate { get; set; }
    }
}
