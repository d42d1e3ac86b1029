namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Department discount with the department name for display.
    /// </summary>
    public class DescuentoDepartamentoDTO : DescuentoDTO
    {
        public string? NombreDepartamento { get; set; }
    }
}
