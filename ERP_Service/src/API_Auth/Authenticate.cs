/*
 * Signs the service in to the main ERP server for one taxpayer and later checks whether that
 * sign-in still holds. Login reads the taxpayer's ConfiguracionServicio row, sends its access
 * code, branch and terminal to the accounts repository, and hands an accepted token to the login
 * service, which stores it. IsUserLoggedIn reads that stored token back through the login
 * service's expiry check and the JWT claims reader. The class keeps no session state of its own;
 * the token store behind those two services is where the methods meet, so a successful Login must
 * come before IsUserLoggedIn can return true.
 */
using ERP_Frontend.Shared.Auth;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Repositories.Interfaces;
using ERP_Service.API_Auth.Interfaces;
using ERP_Service.Repositories.Interfaces;
using Microsoft.Extensions.Logging;

namespace ERP_Service.API_Auth
{
    /// <summary>
    /// Signs the service in to the main ERP server for a taxpayer, with the access code, branch and
    /// terminal of its ConfiguracionServicio row.
    /// </summary>
    public class Authenticate : IAuthenticate
    {
        private readonly IAccountsRepository _accountsRepository;
        private readonly IConfiguracionServicioRepository _configuracionServicioRepository;
        private readonly ILoginService _loginService;
        private readonly IJWTClaims _jwtClaims;
        private readonly ILogger<Authenticate> _logger;

        public Authenticate(IAccountsRepository accountsRepository, IConfiguracionServicioRepository configuracionServicioRepository,
            ILoginService loginService, IJWTClaims jwtClaims, ILogger<Authenticate> logger)
        {
            _accountsRepository = accountsRepository;
            _configuracionServicioRepository = configuracionServicioRepository;
            _loginService = loginService;
            _jwtClaims = jwtClaims;
            _logger = logger;
        }

        public async Task<bool> Login(int IdContribuyente)
        {
            try
            {
                // Read without change tracking; if the row is null, the ?. check below treats it
                // the same as an empty access code and refuses.
                var configuracion = _configuracionServicioRepository.GetAsNoTracking(IdContribuyente);
                if (string.IsNullOrEmpty(configuracion?.CodigoAcceso))
                {
                    _logger.LogWarning("Authenticate.Login -> El contribuyente {IdContribuyente} no tiene código de acceso configurado.", IdContribuyente);
                    return false;
                }

                var response = await _accountsRepository.LoginUsingAccessCode(new AuthenticationRequestByAccessCodeDTO
                {
                    IdContribuyente = IdContribuyente,
                    AccessCode = configuracion.CodigoAcceso,
                    IdSucursal = configuracion.IdSucursal,
                    IdTerminal = configuracion.IdTerminal
                });

                // A null response, a refused login and an accepted one without a token string all
                // end in false, with the server's message logged when there is one.
                if (response == null || !response.authenticated || string.IsNullOrEmpty(response.token?.Token))
                {
                    _logger.LogError("Authenticate.Login -> Inicio de sesión rechazado para el contribuyente {IdContribuyente}: {Message}", IdContribuyente, response?.message);
                    return false;
                }

                // Only this path stores a token and returns true.
                _loginService.Login(response.token);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, from the configuration read or the login call, is logged and
                // reported as false, so callers only ever see true or false.
                _logger.LogError(ex, "Authenticate.Login -> Error al iniciar sesión para el contribuyente {IdContribuyente}: {Message}", IdContribuyente, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// True only for a stored, unexpired token issued for this taxpayer.
        /// </summary>
        public async Task<bool> IsUserLoggedIn(int IdContribuyente)
        {
            // Expiry is checked first; the claim then ties the token to this taxpayer, so an
            // unexpired token of another taxpayer still gives false.
            if (_loginService.IsTokenExpired()) return false;
            return await _jwtClaims.GetIntAsync("IdContribuyente") == IdContribuyente;
        }
    }
}
