namespace ERP_Frontend.Shared.DTOs.Reportes
{
    /// <summary>
    /// Period and branch for a financial report; a null IdSucursal leaves the branch unspecified.
    /// </summary>
    public class ReporteFinancieroRequestDTO
    {
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }
        public string? IdSucursal { get; set; }
    }
}
