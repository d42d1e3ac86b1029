using System;

namespace ERP_Frontend.Shared.DTOs.Hacienda
{
    /// <summary>
    /// A credit or debit note attached to a receipt. Clave starts as an empty string rather than
    /// null.
    /// </summary>
    public class NotaDTO
    {
        public DateTime Fecha { get; set; }
        public string Clave { get; set; } = string.Empty;
    }
}
