using System;

namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de recibos CXP (cuentas por pagar) con filtros específicos
    /// </summary>
    public class ReceiptsCXPPaginationRequest : PaginationRequest
    {
        /// <summary>Fecha de inicio del rango</summary>
        public DateTime startDate { get; set; }

        /// <summary>Fecha de fin del rango</summary>
        public DateTime endDate { get; set; }

        /// <summary>ID del proveedor</summary>
        public int? IdProveedor { get; set; }
    }
}
