namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Class to handle the Pagination request
    /// </summary>
    public class InventoryValuationPaginationRequest : PaginationRequest
    {
        /// <summary>
        /// Propiedad donde almacenamos Id del proveedor del producto Filtrar por proveedor
        /// </summary>
        public int? idProveedor { get; set; }

        /// <summary>
        /// Propiedad donde almacenamos Id del departamento del producto Filtrar por departamento
        /// </summary>
        public int? idDepartamento { get; set; }

        /// <summary>
        /// Propiedad para filtrar por productos sin compra o sin compra en periodo
        /// </summary>
        public int? filtroUltimaCompra { get; set; }

        /// <summary>
        /// Propiedad donde almacenamos el numero de meses para filtrar por periodo
        /// </summary>
        public int? mesesUltimaCompra { get; set; }
    }
}
