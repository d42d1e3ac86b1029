namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request for centro costo pagination
    /// </summary>
    public class CentroCostoPaginationRequest : PaginationRequest
    {
        /// <summary>
        /// Filter to get only active centros de costo
        /// </summary>
        public bool SoloActivos { get; set; } = false;
    }
}
