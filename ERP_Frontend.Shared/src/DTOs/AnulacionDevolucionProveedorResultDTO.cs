using System;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Returned after a supplier return is voided, with the void time.
    /// </summary>
    public class AnulacionDevolucionProveedorResultDTO
    {
        public int IdDevolucionProveedor { get; set; }
        public DateTime FechaAnula { get; set; }
    }
}
