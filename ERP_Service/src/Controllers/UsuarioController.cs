/*
 * Extends BaseController with the mapper and the service-configuration repository, and keeps an
 * injected IUserAuthService.
 */
using AutoMapper;
using ERP_Service.Repositories.Interfaces;
using ERP_Frontend.Shared.Auth;
using ERP_Frontend.Shared.Utilities;

using ERP_Backend.Shared.Extensions;

using Microsoft.AspNetCore.Mvc;

namespace ERP_Service.Controllers
{
    public class UsuarioController : BaseController
    {
        /// <summary>
        /// User authentication service, set once in the constructor.
        /// </summary>
        private readonly IUserAuthService _userAuthService;
        public UsuarioController(IMapper mapper, IConfiguracionServicioRepository configuracionServicioRepository, IUserAuthService userAuthService)
            : base(mapper, configuracionServicioRepository)
        {
            _userAuthService = userAuthService;
        }
    }
}
