/*
 * Holds one tax rate with a two-character code, a description, a percentage and an Estado that
 * validation requires to be set.
 */
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class TarifaImpuestoDTO
    {
        [Required]
        public bool? Estado { get; set; }
        [StringLength(2)]
        public string IdTarifaImpuesto { get; set; } = null!;
        [StringLength(50)]
        public string Descripcion { get; set; } = null!;
        public decimal Porcentaje { get; set; }
    }
}
