/*
 * Answer to a neighbor command: the found record id plus the typed table state.
 */
namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Clase response para Neighbors
    /// </summary>
    public partial class NeighborCommandResponse<T>
    {
        public long Id { get; set; }
        public T? TableState { get; set; } = default!;
    }
}
