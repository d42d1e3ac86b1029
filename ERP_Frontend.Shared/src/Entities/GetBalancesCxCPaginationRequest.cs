namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de estados de cuenta de clientes
    /// </summary>
    public class GetBalancesCxCPaginationRequest : PaginationRequest
    {
        /// <summary>
        /// ID del receptor/cliente para filtrar los estados de cuenta
        /// </summary>
        public int? IdReceptor { get; set; }   
    }
}
