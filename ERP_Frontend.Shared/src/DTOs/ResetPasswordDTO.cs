/*
 * Carries a password reset for the recovery record IdRecupera, with the new password typed twice.
 * Both strings fail validation when null or empty.
 */
using ERP_Frontend.Shared.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class ResetPasswordDTO
    {
        [Required]
        public int IdRecupera { get; set; }
        [Required(AllowEmptyStrings = false)]
        public string Password { get; set; }
        [Required(AllowEmptyStrings = false)]
        public string ConfirmPassword { get; set; }
    }
}
