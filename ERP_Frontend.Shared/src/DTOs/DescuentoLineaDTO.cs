namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// DTO para descuentos por línea.
    /// </summary>
    public class DescuentoLineaDTO : DescuentoDTO
    {
        public string? NombreDepartamento { get; set; }
        public string? NombreLinea { get; set; }
    }
}
