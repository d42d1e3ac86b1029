/*
 * Reports a batch removal with counts per outcome and one result entry for each receivable.
 */
namespace ERP_Frontend.Shared.DTOs;

public class EliminarCxcBatchResponseDTO
{
    public int TotalProcesados { get; set; }
    public int TotalExitosos { get; set; }
    public int TotalYaEliminados { get; set; }
    public int TotalErrores { get; set; }
    public List<EliminarCxcResultadoDTO> Resultados { get; set; } = new();
}
