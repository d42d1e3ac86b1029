namespace ERP_Frontend.Shared.DTOs.Solvavio
{
    /// <summary>
    /// DTO simplificado de receptor para mostrar en Solvavio.
    /// </summary>
    public class ReceptorSummaryDTO
    {
        /// <summary>
        /// Nombre defaults to empty, while the other text fields may be null.
        /// </summary>
        public int IdReceptor { get; set; }
        public string Nombre { get; set; } = string.Empty;
        public string IdentificacionNumero { get; set; }
        public string NombreComercial { get; set; }
        public string CorreoElectronico { get; set; }
    }
}
