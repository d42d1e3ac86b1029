using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Password login. Taxpayer, branch and terminal come from the base class, and LoginOffline
    /// defaults to false.
    /// </summary>
    public class AuthenticationRequestDTO : AuthenticationRequest
    {
        [Required(ErrorMessage = "Este campo es requerido")]
        public string user { get; set; }
        
        [Required(ErrorMessage = "Este campo es requerido")]
        public string password { get; set; } = "";
        public bool LoginOffline { get; set; } = false;
    }
}
