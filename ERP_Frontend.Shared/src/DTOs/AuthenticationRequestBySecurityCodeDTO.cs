using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Does not derive from AuthenticationRequest, so it declares its own branch and terminal
    /// fields.
    /// </summary>
    public class AuthenticationRequestBySecurityCodeDTO
    {
        [Required]
        public int IdContribuyente { get; set; }
        
        [Required(ErrorMessage = "Este campo es requerido")]
        public string securityCode { get; set; }
        
        [Required(ErrorMessage = "Este campo es requerido")]
        public string macAddress { get; set; } = "";

        public string? localVersion { get; set; }

        /// <summary>
        /// Identificador de la Sucursal (ej: "001", "F")
        /// </summary>
        public string? IdSucursal { get; set; }

        /// <summary>
        /// Identificador del Terminal (ej: "00001", "S0001")
        /// </summary>
        public string? IdTerminal { get; set; }

        public override string ToString()
        {
            // Prints *** for any non-empty security code and "null" when it is empty. The MAC
            // address and version are printed as they are.
            return $"| IdContribuyente: {IdContribuyente} || securityCode: {(string.IsNullOrEmpty(securityCode) ? "null" : "***")} || macAddress: {macAddress} || localVersion: {localVersion} || IdSucursal: {IdSucursal ?? "null"} || IdTerminal: {IdTerminal ?? "null"} |";
        }
    }
}
