namespace ERP_Frontend.Shared.DTOs;

public class UserToken
{
    /// <summary>
    /// Token is null when there is no token to return. Expiration tells when it stops being valid.
    /// </summary>
    public string? Token { get; set; }

    public DateTime Expiration { get; set; }

    public SucursalDTO? Sucursal { get; set; }
}
