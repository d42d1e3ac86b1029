namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación del log de movimientos de usuarios (activación/desactivación)
    /// </summary>
    public class UsuarioAccesoChangeLogPaginationRequest : PaginationRequest
    {
        /// <summary>Filtrar por ID de usuario</summary>
        public int IdUsuario { get; set; }
    }
}
