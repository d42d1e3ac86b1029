namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Class to handle the Pagination request
    /// </summary>
    public partial class StockHistoryPaginationRequest : PaginationRequest
    {
        /// <summary>
        /// Propiedad donde almacenamos Id del producto
        /// </summary>
        public long? idProducto { get; set; }

        /// <summary>
        /// Propiedad donde almacenamos Id del usuario
        /// </summary>
        public int? idUsuario { get; set; }
    }
}
