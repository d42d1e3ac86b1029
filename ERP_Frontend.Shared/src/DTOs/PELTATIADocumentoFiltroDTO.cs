using System;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Every field is optional; a null value leaves that criterion out of the filter.
    /// </summary>
    public class PELTATIADocumentoFiltroDTO
    {
        public int? IdContribuyente { get; set; }
        public DateTime? FechaDesde { get; set; }
        public DateTime? FechaHasta { get; set; }
        /// <summary>
        /// Null returns both pending and invoiced notes.
        /// </summary>
        public bool? Estado { get; set; } // 0=Pendiente, 1=Facturado
    }
}
