using ERP_Frontend.Shared.Extensions;
using System.Text.Json.Serialization;

namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de ajustes de inventario
    /// </summary>
    public class AjustePaginationRequest : PaginationRequest
    {
        /// <summary>
        /// ID de la categoría de ajuste para filtrar
        /// </summary>
        [JsonConverter(typeof(NullableIntConverter))]
        public int? idCategoriaAjuste { get; set; }
    }
}
