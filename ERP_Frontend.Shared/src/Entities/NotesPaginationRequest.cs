using System;

namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de notas de crédito/débito con filtros específicos
    /// </summary>
    public class NotesPaginationRequest : PaginationRequest
    {
        /// <summary>Fecha de inicio del rango</summary>
        public DateTime startDate { get; set; }
        
        /// <summary>Fecha de fin del rango</summary>
        public DateTime endDate { get; set; }
        
        /// <summary>ID del receptor/cliente</summary>
        public int? IdReceptor { get; set; }
        
        /// <summary>ID del tipo de nota</summary>
        public int IdTipoNota { get; set; }
    }
}
