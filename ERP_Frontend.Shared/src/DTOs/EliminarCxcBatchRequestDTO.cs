/*
 * Sends the receivable ids to remove in one batch; the list starts empty, never null, on a new
 * instance.
 */
namespace ERP_Frontend.Shared.DTOs;

public class EliminarCxcBatchRequestDTO
{
    public List<int> IdsCuentasPorCobrar { get; set; } = new();
}
