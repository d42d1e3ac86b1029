/*
 * Carries product table filters on top of the base paging request: supplier, department, line,
 * activation state, tax code needs, and a linked taxpayer and branch. The integer filters go
 * through NullableIntConverter when handled by System.Text.Json; the booleans and strings use
 * default handling. Two state filters are always sent together: tipoBusqueda starts at 1 and
 * activo starts at null, both meaning all products.
 */
using ERP_Frontend.Shared.Extensions;
using System.Text.Json.Serialization;

namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Class to handle the Pagination request
    /// </summary>
    public class ProductsPaginationRequest: PaginationRequest
    {
        /// <summary>
        /// Indica si se excluyen los productos con existencias negativas
        /// </summary>
        public bool filtraExistenciasNegativas { get; set; } = false;

        /// <summary>
        /// Propiedad donde almacenamos el Id del proveedor
        /// </summary>
        [JsonConverter(typeof(NullableIntConverter))]
        public int? idProveedor { get; set; }

        /// <summary>
        /// Propiedad de Id del Departamento/Marca
        /// </summary>
        [JsonConverter(typeof(NullableIntConverter))]
        public int? idDepartamento { get; set; }

        /// <summary>
        /// Propiedad del Id de la linea para busqueda
        /// </summary>
        [JsonConverter(typeof(NullableIntConverter))]
        public int? idLinea { get; set; }

        /// <summary>Indica si el filtro por tipo de búsqueda es: 1 = Todos, 2 = Activados, 3 = Desactivados</summary>
        [JsonConverter(typeof(NullableIntConverter))]
        public int? tipoBusqueda { get; set; } = 1;
        
        /// <summary>
        /// Starts false, so the code requirement is off unless a caller sets it.
        /// </summary>
        public bool requiereCodigoCabys { get; set; } = false;
        
        /// <summary>
        /// Has no initializer, so it defaults to false.
        /// </summary>
        public bool soloTarifaDesactualizada { get; set; }
        
        /// <summary>
        /// Uses NullableIntConverter like the other integer filters, and pairs with
        /// idSucursalVinculacion below.
        /// </summary>
        [JsonConverter(typeof(NullableIntConverter))]
        public int? idContribuyenteVinculacion { get; set; }
        /// <summary>
        /// Plain string with no converter; null unless set.
        /// </summary>
        public string? idSucursalVinculacion { get; set; }
        /// <summary>
        /// Indica si el filtro por tipo de búsqueda es: null = Todos, true = Activados, false = Desactivados
        /// </summary>      
        public bool? activo { get; set; } = null;
    }
}
