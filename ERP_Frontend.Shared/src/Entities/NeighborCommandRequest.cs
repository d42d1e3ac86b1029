/*
 * Request to move from the current record to a neighboring one in a table. It carries a command
 * word, the current record id and a typed table state for the lookup.
 */
using Newtonsoft.Json;

namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Clase request para Neighbors
    ///<list type="bullet">
    ///<item><description> Command: [FIRST]/[LAST]/[PREVIOUS]/[NEXT]/[FILTER] </description></item>
    ///<item><description> CurrentId: ID del registro Actual</description></item>
    ///<item><description> TableState: Estado de la tabla para la busqueda </description></item>
    ///</list>
    /// </summary>
    public partial class NeighborCommandRequest<T>
    {
        /// <summary>
        /// Initialized with null! although non-nullable, so callers must set one of the documented
        /// commands.
        /// </summary>
        public string Command { get; set; } = null!;
        public long CurrentId { get; set; }
        public T? TableState { get; set; } = default!;
    }
}
