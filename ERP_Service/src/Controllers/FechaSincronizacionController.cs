/*
 * Returns the last product sync date and the last client sync date recorded for an
 * IdContribuyente. Each action passes straight through to IFechaSincronizacionRepository. With the
 * controller route, the paths are FechaSincronizacion/GetLastProductSyncDate/{IdContribuyente} and
 * FechaSincronizacion/GetLastClientSyncDate/{IdContribuyente}.
 */
using ERP_Service.Repositories.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace ERP_Service.Controllers
{
    [ApiController]
    [Route("[controller]/[action]")]
    public class FechaSincronizacionController: Controller
    {
        private readonly IFechaSincronizacionRepository _fechaSincronizacionRepository;

        public FechaSincronizacionController(IFechaSincronizacionRepository fechaSincronizacionRepository)
        {
            _fechaSincronizacionRepository = fechaSincronizacionRepository;
        }

        [HttpGet("{IdContribuyente}")]
        public IActionResult GetLastProductSyncDate(int IdContribuyente)
        {
            var date = _fechaSincronizacionRepository.GetLastProductSyncDate(IdContribuyente);
            return Ok(date);
        }

        [HttpGet("{IdContribuyente}")]
        public IActionResult GetLastClientSyncDate(int IdContribuyente)
        {
            var date = _fechaSincronizacionRepository.GetLastClientSyncDate(IdContribuyente);
            return Ok(date);
        }


    }
}
