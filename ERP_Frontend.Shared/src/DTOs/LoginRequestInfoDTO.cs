namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Client details captured at login.
/// </summary>
public class LoginRequestInfoDTO
{
    public string? IpAddress { get; set; }
    public string? UserAgent { get; set; }
}
