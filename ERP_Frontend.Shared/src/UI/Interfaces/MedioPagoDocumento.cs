/*
 * Payment entry of a document: a key IdMedioPago of up to two characters and an optional amount.
 */
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.UI.Interfaces
{
    public class MedioPagoDocumento
    {
        [StringLength(2)]
        [Key]
        public string IdMedioPago { get; set; } = null;

        public decimal? Monto { get; set; }
    }
}
