/*
 * Holds a login outcome: success flag, message, matched user, an access record and an optional
 * service id.
 */
using ERP_Frontend.Shared.DTOs;

namespace ERP_Backend.Auth.Entities;

public class AuthenticationResponse
{
    public bool authenticated { get; set; }
    public string message { get; set; }
    public UsuarioDTO user { get; set; }
    public UsuarioAccesoDTO SyntheticAcceso { get; set; }
    public int? IdServicio { get; set; }

}
