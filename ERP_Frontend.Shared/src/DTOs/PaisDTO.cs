using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class PaisDTO
    {
        /// <summary>
        /// IdPais is the key, at most three characters, and never expected null.
        /// </summary>
        [Key]
        [StringLength(3)]
        public string IdPais { get; set; } = null!;

        [StringLength(50)]
        public string? Nombre { get; set; }
    }
}
