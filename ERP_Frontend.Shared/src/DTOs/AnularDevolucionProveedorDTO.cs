using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class AnularDevolucionProveedorDTO
    {
        [Required]
        public int IdDevolucionProveedor { get; set; }

        /// <summary>
        /// Same 10 to 500 character rule as for customer returns; whitespace-only text fails
        /// Required.
        /// </summary>
        [Required(ErrorMessage = "El motivo de anulación es obligatorio")]
        [StringLength(500, MinimumLength = 10, ErrorMessage = "El motivo debe tener entre 10 y 500 caracteres")]
        public string MotivoAnulacion { get; set; } = string.Empty;
    }
}
