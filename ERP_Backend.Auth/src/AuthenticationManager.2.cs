/*
 * Turns a login request into a token-bearing authentication response. Login passes the request to
 * the user authentication service, and processAuthentication then rejects unknown users, users
 * with no access record and inactive contribuyentes. generateToken fills the UsuarioDTO in place
 * with contribuyente, administration and sucursal data before asking the token service for a
 * token. The public GenerateToken overloads reach the same path, either reloading the user's
 * access for a chosen contribuyente, sucursal and terminal or using the access already on the
 * user.
 */
using ERP_Backend.Auth.Interfaces;
using ERP_Frontend.Shared.Auth;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Interfaces;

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

        public AuthenticationManager(
            IUserAuthenticationService authenticationService,
            ITokenService tokenService,
            IUserAccessAuthService usuarioAccesoService,
            IContribuyenteAuthService contribuyenteService,
            ISucursalAuthService sucursalAuthService,
            IContribuyenteAdministracionAuthService contribuyenteAdministracionAuthService)
        {
            _authenticationService = authenticationService;
            _tokenService = tokenService;
            _usuarioAccesoService = usuarioAccesoService;
            _contribuyenteService = contribuyenteService;
            _sucursalAuthService = sucursalAuthService;
            _contribuyenteAdministracionAuthService = contribuyenteAdministracionAuthService;
        }

        /// <summary>
        /// Both Login overloads call the authentication service the same way; only the request type
        /// differs, and both share the same follow-up checks.
        /// </summary>
        public AuthenticationResponseDTO Login(AuthenticationRequestByAccessCodeDTO loginData)
        {
            AuthenticationResponseDTO response = _authenticationService.Authenticate(loginData);
            return processAuthentication(response, loginData);
        }

        public AuthenticationResponseDTO Login(AuthenticationRequestDTO loginData)
        {
            AuthenticationResponseDTO response = _authenticationService.Authenticate(loginData);
            return processAuthentication(response, loginData);
        }

        /// <summary>
        /// loginData is read only to build the denial message; every other decision uses the
        /// response and the generated token.
        /// </summary>
        private AuthenticationResponseDTO processAuthentication(AuthenticationResponseDTO response, AuthenticationRequest loginData)
        {
            // A failed authentication is returned unchanged, so the caller sees the service's own
            // message.
            if (!response.authenticated)
                return response;

            if (response.user is null)
                return new AuthenticationResponseDTO { authenticated = false, message = "No se encontró el usuario." };

            UsuarioDTO user = response.user;
            (UserToken userToken, ContribuyenteDTO ContribuyenteDTO)? generatedToken = GenerateToken(user);
            // Null comes from generateToken when the user has no Acceso record.
            if(generatedToken == null)
            {
                // The sucursal and terminal are added only when at least one is set: IdSucursal
                // "01" with an empty IdTerminal gives "Sucursal: 01 Terminal: ", and both empty
                // gives an empty suffix.
                var mensaje = string.IsNullOrEmpty(loginData.IdSucursal) && string.IsNullOrEmpty(loginData.IdTerminal) ? string.Empty : $"Sucursal: {loginData.IdSucursal} Terminal: {loginData.IdTerminal}";
                return new AuthenticationResponseDTO { authenticated = false, token = new(), message = $"No se le ha otorgado acceso al usuario ingresado. {mensaje}"};
            }

            var contribuyenteDTO = generatedToken.Value.ContribuyenteDTO;
            // A token has already been built at this point, but it is discarded and an empty token
            // is returned when the contribuyente is inactive.
            if (!contribuyenteDTO.Estado)
                return new AuthenticationResponseDTO { authenticated = false, token = new(), message = $"Contribuyente desactivado" };

            var userToken = generatedToken.Value.userToken;

            // On success the authentication service's message is kept, and IsAdministrador is
            // copied from the user.
            return new AuthenticationResponseDTO
            {
                authenticated = true,
                token = userToken,
                message = response.message,
                user = user,
                IsAdministrador = user.IsAdministrador
            };
        }

        /// <summary>
        /// Replaces usuario.Acceso with the access for the given contribuyente, sucursal and
        /// terminal before building the token; if no access is found, generateToken returns null.
        /// </summary>
        public (UserToken userToken, ContribuyenteDTO ContribuyenteDTO)? GenerateToken(UsuarioDTO usuario, int? IdContribuyente = null, string IdSucursal = "", string IdTerminal = "")
        {
            usuario.Acceso = _usuarioAccesoService.GetUserAccess(usuario.IdUsuario, IdContribuyente, IdSucursal, IdTerminal);
            return generateToken(usuario);
        }

        /// <summary>
        /// Uses whatever Acceso is already set on usuario, with no lookup.
        /// </summary>
        public (UserToken userToken, ContribuyenteDTO ContribuyenteDTO)? GenerateToken(UsuarioDTO usuario)
        {
            return generateToken(usuario);
        }

        /// <summary>
        /// Changes usuario in place: IdContribuyente, Contribuyente, ContribuyenteAdministracion
        /// and the Acceso fields are all overwritten before the token is built.
        /// </summary>
        private (UserToken userToken, ContribuyenteDTO ContribuyenteDTO)? generateToken(UsuarioDTO usuario)
        {
            if (usuario.Acceso is null)
                return null;

            usuario.IdContribuyente = usuario.Acceso.IdContribuyente;
            var Contribuyente = _contribuyenteService.GetContribuyente(usuario.IdContribuyente);
            usuario.Contribuyente = Contribuyente;

            // The display name falls back to the legal name: NombreComercial "" with Nombre "ACME
            // SA" stores "ACME SA".
            usuario.Acceso.NombreContribuyente = string.IsNullOrEmpty(Contribuyente.NombreComercial) ? Contribuyente.Nombre : Contribuyente.NombreComercial;
            usuario.Acceso.CedulaContribuyente = Contribuyente.IdentificacionNumero;
            usuario.ContribuyenteAdministracion = _contribuyenteAdministracionAuthService.GetContribuyenteAdministracion(usuario.IdContribuyente);
            usuario.Acceso.Sucursal = _sucursalAuthService.GetSucursal(usuario.IdContribuyente, usuario.Acceso.IdSucursal);

            // The token is built only after usuario has been filled in, so the token service
            // receives the completed user.
            UserToken token = _tokenService.GenerateToken(usuario);
            // The sucursal from the access record is also copied onto the token itself.
            token.Sucursal = usuario.Acceso.Sucursal;
            return (token, Contribuyente);
        }
    }
}
