/*
 * Lists the price types set up for the branch in the caller's current access, wrapped in a
 * SuccessResult as DTOs; Bearer authentication is required.
 */
using AutoMapper;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Utilities;

using ERP_Backend.Shared.Extensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace ERP_Service.Controllers
{
    [ApiController]
    [Route("[controller]/[action]")]
    [Authorize(AuthenticationSchemes = "Bearer")]
    public class TipoPrecioController : ControllerBase
    {
        private readonly ITipoPrecioLocalRepository _repository;
        private readonly IMapper _mapper;

        public TipoPrecioController(ITipoPrecioLocalRepository repository, IMapper mapper)
        {
            _repository = repository;
            _mapper = mapper;
        }

        [HttpGet]
        public IActionResult GetByBranch()
        {
            var user = this.GetUser();
            // Acceso can be null, and then idSucursal is null too.
            var idSucursal = user.Acceso?.IdSucursal;
            // A missing or blank branch returns 200 with an ErrorResult, not an HTTP error, so the
            // client must inspect the payload.
            if(string.IsNullOrWhiteSpace(idSucursal))
                return Ok(new ErrorResult("No se pudo determinar la sucursal del usuario."));

            // Results are scoped by the user's taxpayer and that branch together.
            var entities = _repository.GetByBranch(user.IdContribuyente, idSucursal);
            return Ok(new SuccessResult<List<TipoPrecioDTO>> { Value = _mapper.Map<List<TipoPrecioDTO>>(entities) });
        }
    }
}
