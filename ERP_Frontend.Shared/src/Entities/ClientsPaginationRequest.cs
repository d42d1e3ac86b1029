namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Class to handle the Pagination request
    /// </summary>
    public class ClientsPaginationRequest : PaginationRequest
    {
        /// <summary>Indica si el filtro por tipo de búsqueda es: </summary>
        public int? tipoBusqueda { get; set; } = 1; //1 para todos, 2 para clientes activos 3 para clientes desactivados

        /// <summary>
        /// True indica que filtra solo clientes activos
        /// </summary>
        public bool filtraActivos { get; set; } = false;
        
        /// <summary>
        /// True indica que filtra solo clientes patentados
        /// </summary>
        public bool filtraPatentados { get; set; } = false;
    }
}
