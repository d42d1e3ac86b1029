/*
 * Returns the extra values (ReceptorOtrosValores) stored for one client, mapped to DTOs and
 * limited to clients of the caller's own taxpayer.
 */
using AutoMapper;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using ERP_Frontend.Shared.DTOs;

using ERP_Backend.Shared.Extensions;
using Microsoft.AspNetCore.Mvc;

namespace ERP_Service.Controllers
{
    public class ReceptorOtrosValoresController : BaseController
    {
        private readonly IMapper _mapper;
        private readonly IReceptorOtrosValoresRepository _receptorOtrosValoresRepository;
        public ReceptorOtrosValoresController( IMapper mapper, IConfiguracionServicioRepository configuracionServicioRepository, IReceptorOtrosValoresRepository receptorOtrosValoresRepository)
            : base(mapper, configuracionServicioRepository)
        {
            _receptorOtrosValoresRepository = receptorOtrosValoresRepository;
            _mapper = mapper;
        }

        [HttpGet("{idReceptor}")]
        public IActionResult GetList(int idReceptor)
        {
            var user = GetUser();
            // Both conditions must hold, so an id that belongs to another taxpayer, or that does
            // not exist, gives an empty list rather than an error.
            var list = _receptorOtrosValoresRepository.Find(x=> x.IdReceptor == idReceptor && x.IdReceptorNavigation.IdContribuyente == user.IdContribuyente).ToList();
            return Ok(_mapper.Map<List<ReceptorOtrosValoresDTO>>(list));
        }
    }
}
