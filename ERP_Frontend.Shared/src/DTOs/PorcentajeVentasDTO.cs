namespace ERP_Frontend.Shared.DTOs
{
    public class PorcentajeVentasDTO
    {
        /// <summary>
        /// Every field is nullable, so totals may come back without a currency or user.
        /// </summary>
        public decimal? TotalCargo { get; set; }
        public string? NombreMoneda { get; set; }
        public string? SimboloMoneda { get; set; }
        public string? NombreUsuario { get; set; }
    }
}
