/*
 * Authenticates a user by access code or by identification and password, then applies shared
 * checks. Each Authenticate overload first resolves the user and returns a failure message if that
 * step fails. On success both hand off to manageAuthentication, which rejects inactive users and
 * attaches the access record from IUserAccessAuthService. A response is authenticated only when
 * the user exists, the credential matches, Estado is true and an access record is found.
 */
using AutoMapper;
using ERP_Backend.Auth.Interfaces;
using ERP_Frontend.Shared.Auth;
using ERP_Frontend.Shared.DTOs;

namespace ERP_Backend.Auth
{
    public class UserAuthenticationService : IUserAuthenticationService
    {
        private readonly IUserAuthService _userService;
        private readonly IUserAccessAuthService _usuarioAccesoService;
        private readonly IPasswordManager _passwordService;

        public UserAuthenticationService(
            IUserAuthService userService, 
            IPasswordManager passwordService,
            IUserAccessAuthService usuarioAccesoService) 
        {
            _userService = userService;
            _passwordService = passwordService;
            _usuarioAccesoService = usuarioAccesoService;
        }

        public AuthenticationResponseDTO Authenticate(AuthenticationRequestByAccessCodeDTO loginData)
        {
            var result = new AuthenticationResponseDTO();

            // The raw access code is encoded before lookup so it matches the stored form; a null
            // IdContribuyente is passed as 0.
            var clave = _passwordService.Encode(loginData.AccessCode);
            var user = _userService.GetUserByAccessCode(loginData.IdContribuyente.GetValueOrDefault(), clave);

            if (user == null)
            {
                result.authenticated = false;
                result.message = "Código de acceso incorrecto";
                return result;
            }

            return manageAuthentication(user, loginData);
        }

        public AuthenticationResponseDTO Authenticate(AuthenticationRequestDTO loginData)
        {
            var result = new AuthenticationResponseDTO();
            var user = _userService.GetUserByIdentification(loginData.user);

            if (user == null)
            {
                result.authenticated = false;
                result.message = "Usuario incorrecto";
                return result;
            }

            // Compare checks the raw password against the stored encoded Contrasena.
            result.authenticated = _passwordService.Compare(loginData.password, user.Contrasena);
            if (!result.authenticated)
            {
                result.message = "Contraseña incorrecta";
                return result;
            }

            return manageAuthentication(user, loginData);

        }

        /// <summary>
        /// Builds a fresh response; result.user is set before any check, so inactive or
        /// unauthorized responses still carry the user.
        /// </summary>
        private AuthenticationResponseDTO manageAuthentication(UsuarioDTO user, AuthenticationRequest loginData) 
        {
            var result = new AuthenticationResponseDTO { authenticated=true };
            result.user = user;

            if (!user.Estado)
            {
                result.authenticated = false;
                result.message = "Usuario inactivo, contacte a soporte técnico";
                return result;
            }

            // The request's IdContribuyente, IdSucursal and IdTerminal pass straight through, so
            // how narrow the access lookup is depends on which of them the client supplied.
            user.Acceso = _usuarioAccesoService.GetUserAccess(user.IdUsuario, loginData.IdContribuyente, loginData.IdSucursal, loginData.IdTerminal);
            if (user.Acceso == null)
            {
                result.authenticated = false;
                // Same all-three condition GetUserAccess uses for an exact match, so the branch
                // and terminal are named only when they were part of the lookup.
                if ((loginData.IdContribuyente ?? 0) > 0 && !string.IsNullOrEmpty(loginData.IdSucursal) && !string.IsNullOrEmpty(loginData.IdTerminal))
                {
                    result.message = $"El usuario ingresado no tiene permisos para ingresar a la Sucursal {loginData.IdSucursal}, Terminal {loginData.IdTerminal}.";
                }
                else
                {
                    result.message = $"El usuario ingresado no tiene permisos.";
                }
                return result;
            }

            result.user.Acceso = user.Acceso;

            return result;
        }

    }
}
