namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de devoluciones de cliente
    /// </summary>
    public class DevolucionClientePaginationRequest : PaginationRequest
    {
        /// <summary>
        /// ID del receptor/cliente para filtrar las devoluciones
        /// </summary>
        public int? IdReceptor { get; set; }

        /// <summary>
        /// Si es true, muestra solo devoluciones con saldo pendiente (IdFactura null o 0)
        /// </summary>
        public bool SoloPendientes { get; set; }
    }
}
