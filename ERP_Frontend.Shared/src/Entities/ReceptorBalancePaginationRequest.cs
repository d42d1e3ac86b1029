namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de saldos de cliente
    /// </summary>
    public partial class ReceptorBalancePaginationRequest : PaginationRequest
    {
        /// <summary>Filtrar por ID de receptor/cliente</summary>
        public int IdReceptor { get; set; }
    }
}
