/*
 * Turns an authentication result into a login response by enriching the authenticated user with
 * access, taxpayer, administration and branch data and then issuing a token. Both Login overloads
 * let the authentication service check the credentials, then share processAuthentication, which
 * rejects, in this order, an unauthenticated result, a missing user, a user with no access and an
 * inactive taxpayer. Token generation changes the passed UsuarioDTO in place, filling
 * IdContribuyente, Contribuyente, ContribuyenteAdministracion and Acceso.Sucursal before the token
 * service runs. The public GenerateToken overloads let callers issue a token again, with or
 * without first reloading access for a given taxpayer, branch and terminal.
 */
using ERP_Frontend.Shared.DTOs;
using ERP_Backend.Auth.Interfaces;
using ERP_Frontend.Shared.Auth;


namespace ERP_Backend.Auth
{
    public class AuthenticationManager : IAuthenticationManager
    {
        private readonly IUserAuthenticationService _authenticationService;
        private readonly ITokenService _tokenService;
        private readonly IUserAccessAuthService _usuarioAccesoService;
        private readonly IContribuyenteAuthService _contribuyenteService;
        private readonly IContribuyenteAdministracionAuthService _contribuyenteAdministracionAuthService;
        private readonly ISucursalAuthService _sucursalAuthService;

        public AuthenticationManager(IUserAuthenticationService authenticationService, ITokenService tokenService, IUserAccessAuthService usuarioAccesoService, IContribuyenteAuthService contribuyenteService, ISucursalAuthService sucursalAuthService, IContribuyenteAdministracionAuthService contribuyenteAdministracionAuthService)
        {
            _authenticationService = authenticationService;
            _tokenService=tokenService;
            _usuarioAccesoService=usuarioAccesoService;
            _contribuyenteService = contribuyenteService;
            _sucursalAuthService = sucursalAuthService;
            _contribuyenteAdministracionAuthService = contribuyenteAdministracionAuthService;
        }

        public AuthenticationResponseDTO Login(AuthenticationRequestByAccessCodeDTO loginData)
        {
            var response = _authenticationService.Authenticate(loginData);
            return processAuthentication(response, loginData);            

        }


        public AuthenticationResponseDTO Login(AuthenticationRequestDTO loginData)
        {
            var response = _authenticationService.Authenticate(loginData);
            return processAuthentication(response, loginData);
        }

        /// <summary>
        /// A failed response is returned unchanged so the authentication service's own message
        /// reaches the caller; only an authenticated response carrying a user can go on to token
        /// generation.
        /// </summary>
        AuthenticationResponseDTO processAuthentication(AuthenticationResponseDTO response, AuthenticationRequest loginData)
        {
            if (!response.authenticated)
            {
                return response;
            }
            else
            {
                if (response.user == null)
                {
                    return new AuthenticationResponseDTO() { authenticated = false, message = "No se encontró el usuario." };
                }
                else
                {
                    UsuarioDTO user = response.user;
                    //Genero el token con toda la información del usuario que va a ir en el token

                    var generatedToken = GenerateToken(user);
                    if (generatedToken == null)
                    {
                        // The branch and terminal are added only when at least one is set, e.g.
                        // IdSucursal "01" with an empty IdTerminal gives "Sucursal: 01 Terminal:
                        // ".
                        var strAdicional = (string.IsNullOrEmpty(loginData.IdSucursal) && string.IsNullOrEmpty(loginData.IdTerminal)) ? string.Empty : "Sucursal: " + loginData.IdSucursal + " Terminal: " + loginData.IdTerminal;
                        return new AuthenticationResponseDTO() { authenticated = false, token = new UserToken(), message = "No se le ha otorgado acceso al usuario ingresado. " + strAdicional  };
                    }
                    else
                    {
                        ContribuyenteDTO contribuyenteDTO = generatedToken.Value.Item2;

                        // The token has already been built at this point, but for an inactive
                        // taxpayer it is discarded and an empty UserToken is returned instead.
                        if (!contribuyenteDTO.Estado) 
                        {
                            return new AuthenticationResponseDTO() { authenticated = false, token = new UserToken(), message = "Contribuyente desactivado" };
                        }

                        UserToken token = generatedToken.Value.Item1;

                        return new AuthenticationResponseDTO()
                        {
                            authenticated = true,
                            token = token,
                            message = response.message,
                            user = user,
                            IsAdministrador = user.IsAdministrador
                        };
                    }
                    
                }

            }
        }

        /// <summary>
        /// Reloads usuario.Acceso from the access service before generating, so a null result from
        /// that service yields a null token; the optional taxpayer, branch and terminal are passed
        /// through exactly as given.
        /// </summary>
        public (UserToken , ContribuyenteDTO)? GenerateToken(UsuarioDTO usuario, int? IdContribuyente = null, string IdSucursal = "", string IdTerminal = "")
        {
            usuario.Acceso = _usuarioAccesoService.GetUserAccess(usuario.IdUsuario, IdContribuyente, IdSucursal, IdTerminal);
            return generateToken(usuario);
        }

        /// <summary>
        /// Relies on whatever Acceso the user already carries, such as the one set during
        /// authentication, and returns null when it is missing.
        /// </summary>
        public (UserToken, ContribuyenteDTO)? GenerateToken(UsuarioDTO usuario)
        {
            return generateToken(usuario);
        }

        private (UserToken, ContribuyenteDTO)? generateToken(UsuarioDTO usuario)
        {
            // A null result here is what processAuthentication reports as the user not having been
            // granted access.
            if (usuario.Acceso == null)
            {
                return null;
            }

            // The taxpayer id from the access record replaces the user's own, and every lookup
            // below is keyed by it.
            usuario.IdContribuyente = usuario.Acceso.IdContribuyente;
            // Obtener el objeto del contribuyente
            ContribuyenteDTO contribuyente = _contribuyenteService.GetContribuyente(usuario.IdContribuyente);
            usuario.Contribuyente = contribuyente;

            // The display name prefers NombreComercial and falls back to Nombre when it is null or
            // empty.
            usuario.Acceso.NombreContribuyente = string.IsNullOrEmpty(contribuyente.NombreComercial) ? contribuyente.Nombre : contribuyente.NombreComercial;
            usuario.Acceso.CedulaContribuyente = contribuyente.IdentificacionNumero;
            usuario.ContribuyenteAdministracion = _contribuyenteAdministracionAuthService.GetContribuyenteAdministracion(usuario.IdContribuyente);
            usuario.Acceso.Sucursal = _sucursalAuthService.GetSucursal(usuario.IdContribuyente, usuario.Acceso.IdSucursal);
            // Called only after all user fields are filled, so the token service sees the complete
            // user; the branch is then also copied onto the returned token.
            var token = _tokenService.GenerateToken(usuario);
            token.Sucursal = usuario.Acceso.Sucursal;
            return (token, contribuyente);
        }
    }
}
