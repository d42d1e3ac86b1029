using System;

namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Class to handle the Pagination request
    /// </summary>
    public partial class PorcentPaginationRequest : PaginationRequest
    {
        /// <summary>
        /// Fecha inicial de la búsqueda
        /// </summary>
        public DateTime startDate { get; set; }

        /// <summary>
        /// Fecha final de la búsqueda
        /// </summary>
        public DateTime endDate { get; set; }
    }
}
