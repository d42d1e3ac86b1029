namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación filtrada por proveedor
    /// </summary>
    public class ProvedorsPaginationRequest: PaginationRequest
    {
        /// <summary>
        /// ID del proveedor para filtrar
        /// </summary>
        public int? IdProveedor { get; set; }
    }
}
