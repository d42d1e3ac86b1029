using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class CedulaJuridicaDTO
    {
        /// <summary>
        /// Cedula is the key, at most 12 characters; the other fields are optional.
        /// </summary>
        [Key]
        [StringLength(12)]
        public string Cedula { get; set; } = null!;

        [StringLength(80)]
        public string? Nombre { get; set; }

        [StringLength(1)]
        public string? Clasificacion { get; set; }

        [StringLength(2)]
        public string? Administracion { get; set; }
    }
}
