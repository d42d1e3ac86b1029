namespace ERP_Frontend.Shared.DTOs
{
    public class AuthenticationResponseDTO
    {
        public bool authenticated { get; set; }
        /// <summary>
        /// Starts as an empty UserToken rather than null.
        /// </summary>
        public UserToken token { get; set; } = new();
        public bool IsAdministrador { get; set; }
        public string? message { get; set; }
        public UsuarioDTO user { get; set; } = null!;
    }
}
