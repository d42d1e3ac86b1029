namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de tareas JALVOFEN
    /// </summary>
    public class TareaJALVOFENPaginationRequest : PaginationRequest
    {
        /// <summary>Filtrar por ID de tarea JALVOFEN</summary>
        public int IdTareaJalvofen { get; set; }
    }
}
