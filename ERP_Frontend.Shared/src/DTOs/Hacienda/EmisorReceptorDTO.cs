namespace ERP_Frontend.Shared.DTOs.Hacienda
{
    /// <summary>
    /// Issuer or receiver of an electronic voucher.
    /// </summary>
    public class EmisorReceptorDTO
    {
    }
}
