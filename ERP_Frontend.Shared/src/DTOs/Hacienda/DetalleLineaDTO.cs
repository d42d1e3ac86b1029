namespace ERP_Frontend.Shared.DTOs.Hacienda
{
    /// <summary>
    /// One detail line of an electronic voucher.
    /// </summary>
    public class DetalleLineaDTO
    {
    }
}
