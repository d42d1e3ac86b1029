/*
 * Carries the cedula for which a password reset is requested; validation fails when it is null or
 * empty.
 */
using ERP_Frontend.Shared.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class SendPasswordResetDTO
    {
        [Required(AllowEmptyStrings = false)]
        public string cedula { get; set; }

    }
}
