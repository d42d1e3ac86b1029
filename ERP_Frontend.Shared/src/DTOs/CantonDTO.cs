using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class CantonDTO
    {
        /// <summary>
        /// Both Key attributes make province and canton a composite key.
        /// </summary>
        [Key]
        public int IdProvincia { get; set; }

        [Key]
        public int IdCanton { get; set; }

        [StringLength(20)]
        public string Nombre { get; set; } = null!;
    }
}
