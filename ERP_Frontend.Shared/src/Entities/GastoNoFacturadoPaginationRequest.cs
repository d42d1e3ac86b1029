namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de gastos no facturados
    /// </summary>
    public class GastoNoFacturadoPaginationRequest : PaginationRequest
    {
        /// <summary>
        /// ID del centro de costo para filtrar los gastos
        /// </summary>
        public int? IdCentroCosto { get; set; }
    }
}
