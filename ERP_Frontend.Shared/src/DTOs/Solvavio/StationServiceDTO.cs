namespace ERP_Frontend.Shared.DTOs.Solvavio
{
    /// <summary>
    /// DTO para servicio de estación con datos de asignación Solvavio
    /// </summary>
    public class StationServiceDTO
    {
        public int IdServicio { get; set; }
        public string NombreServicio { get; set; }

        // Datos de Asignación Solvavio
        public decimal MontoDeAccion { get; set; }
        /// <summary>
        /// The point equivalence is a double, unlike the decimal action amount, so it is subject to
        /// binary rounding.
        /// </summary>
        public double EquivalenciaEnPuntos { get; set; }
        public bool IndicadorGanaPuntos { get; set; }
        public bool IndicadorGanaAcciones { get; set; }
    }
}
