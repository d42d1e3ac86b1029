using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class AuthenticationRequestByAccessCodeDTO : AuthenticationRequest
    {
        public string? AccessCode { get; set; }
    }

    /// <summary>
    /// Base fields shared by the password and access-code logins; all of them are optional.
    /// </summary>
    public class AuthenticationRequest
    {
        public int? IdContribuyente { get; set; }

        /// <summary>
        /// Identificador de la Sucursal (ej: "001", "F")
        /// </summary>
        public string? IdSucursal { get; set; }

        /// <summary>
        /// Identificador del Terminal (ej: "00001", "S0001")
        /// </summary>
        public string? IdTerminal { get; set; }
    }
}
