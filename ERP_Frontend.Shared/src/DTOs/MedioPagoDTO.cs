using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Catalogue of payment methods, keyed by a two-character code.
    /// </summary>
    public class MedioPagoDTO
    {
        [StringLength(2)]
        public string IdMedioPago { get; set; } = null!;

        [StringLength(50)]
        public string Nombre { get; set; } = null!;
    }
}
