using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class AnularDevolucionClienteDTO
    {
        /// <summary>
        /// Required cannot reject an int, so an id of zero still passes validation.
        /// </summary>
        [Required]
        public int IdDevolucionCliente { get; set; }

        [Required(ErrorMessage = "El motivo de anulación es obligatorio")]
        [StringLength(500, MinimumLength = 10, ErrorMessage = "El motivo debe tener entre 10 y 500 caracteres")]
        public string MotivoAnulacion { get; set; } = string.Empty;

        /// <summary>
        /// Starts false unless the caller sets it.
        /// </summary>
        public bool ConfirmaCajaCerrada { get; set; } = false;
    }
}
