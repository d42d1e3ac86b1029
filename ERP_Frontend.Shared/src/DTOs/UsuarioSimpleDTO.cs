namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// DTO simple para obtener la lista de usuarios que han participado
    /// en cierres de caja o son contribuyentes en los documentos
    /// </summary>
    public class UsuarioSimpleDTO
    {
        public int IdUsuario { get; set; }
        /// <summary>
        /// Defaults to empty string, so it is not null on construction.
        /// </summary>
        public string Nombre { get; set; } = "";
    }
}
