/*
 * Reads and updates the security code stored for an IdContribuyente through
 * IConfiguracionServicioRepository.
 */
using ERP_Service.Repositories.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace ERP_Service.Controllers
{
    [ApiController]
    [Route("[controller]/[action]")]
    public class ConfiguracionController: Controller
    {
        private readonly IConfiguracionServicioRepository _configuracionServicioRepository;

        public ConfiguracionController(IConfiguracionServicioRepository configuracionServicioRepository)
        {
            _configuracionServicioRepository = configuracionServicioRepository;
        }

        [HttpGet("{IdContribuyente}")]
        public IActionResult GetSecurityCode(int IdContribuyente)
        {
            // A missing code becomes an empty string. Wrapping it in double quotes makes the body
            // read as a JSON string literal, so an absent code is returned as "".
            var token = _configuracionServicioRepository.GetSecurityCode(IdContribuyente) ?? "";
            return Ok($"\"{token}\"");
        }

        [HttpPost]
        [Route("{IdContribuyente:int}")]
        public IActionResult UpdateSecurityCode(int IdContribuyente, [FromBody] string securityCode)
        {
            try
            {
                var response = _configuracionServicioRepository.UpdateSecurityCode(IdContribuyente, securityCode);
                return Ok(response);

            }catch(System.Exception err)
            {
                return BadRequest(err.Message);
            }
        }
    }
}
