namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de contratos JALVOFEN
    /// </summary>
    public class EquipoJALVOFENPaginationRequest : PaginationRequest
    {
        /// <summary>
        /// ID del receptor/cliente para filtrar los contratos
        /// </summary>
        public int? IdReceptor { get; set; }      
    }
}
