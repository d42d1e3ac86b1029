using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Province lookup entry.
    /// </summary>
    public class ProvinciaDTO
    {
        [Key]
        public int IdProvincia { get; set; }

        [StringLength(20)]
        public string Nombre { get; set; } = null;
    }
}
