namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Información extraída de un token JWT en el frontend
    /// </summary>
    public class TokenInfo
    {
        /// <summary>
        /// Defaults to zero when absent, unlike the nullable branch and terminal.
        /// </summary>
        public int IdContribuyente { get; set; }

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
