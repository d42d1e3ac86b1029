/*
 * Returns every access record of the signed-in user, as entities without DTO mapping, in the order
 * FindAllOrdered gives; a Bearer token is required.
 */
using ERP_Backend.Shared.Extensions;
using ERP_Frontend.Shared.Auth;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace ERP_Service.Controllers
{
    [ApiController]
    [Route("[controller]/[action]")]
    [Authorize(AuthenticationSchemes = "Bearer")]
    public class UsuarioAccesoController : ControllerBase
    {
        private readonly IUserAccessAuthRepository _repository;

        public UsuarioAccesoController(IUserAccessAuthRepository repository)
        {
            _repository = repository;
        }

        [HttpGet]
        public IActionResult Find()
        {
            var usuario = this.GetUser();
            // Filtering on the caller's own IdUsuario keeps other users' access entries out of the
            // list.
            var list = _repository.FindAllOrdered(x=> x.IdUsuario == usuario.IdUsuario);
            return Ok(list);
        }
    }
}
