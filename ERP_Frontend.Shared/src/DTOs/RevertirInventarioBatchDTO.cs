/*
 * Carries a batch request to reverse the stock effects of several invoices by IdsFacturas. The
 * answer holds counts per outcome plus one RevertirInventarioResultadoDTO per invoice with its
 * consecutive number, success flag and message.
 */
using System.Collections.Generic;

namespace ERP_Frontend.Shared.DTOs
{
    public class RevertirInventarioBatchRequestDTO
    {
        /// <summary>
        /// Starts empty rather than null. Lists and strings in these classes are initialised, so
        /// readers need no null checks after construction.
        /// </summary>
        public List<long> IdsFacturas { get; set; } = new();
    }

    public class RevertirInventarioBatchResponseDTO
    {
        public int TotalProcesados { get; set; }
        public int TotalExitosos { get; set; }
        public int TotalYaRevertidos { get; set; }
        public int TotalErrores { get; set; }
        public List<RevertirInventarioResultadoDTO> Resultados { get; set; } = new();
    }

    public class RevertirInventarioResultadoDTO
    {
        public long IdFactura { get; set; }
        public string Consecutivo { get; set; } = string.Empty;
        public bool Exitoso { get; set; }
        public string Mensaje { get; set; } = string.Empty;
    }
}
