using PrintIt.Core;

using Microsoft.AspNetCore.Mvc;

namespace ERP_Service.Controllers
{
    [ApiController]
    [Route("[controller]/[action]")]
    public class PrintController : ControllerBase
    {
        private readonly ILogger<PrintController> _logger;

        public PrintController(ILogger<PrintController> logger)
        { 
            _logger = logger; 
        }

        /// <summary>
        /// Liveness check: GET Print/Status answers 200 with true whenever the web host is up,
        /// checking nothing else.
        /// </summary>
        [HttpGet(Name = "Status")]
        public IActionResult Status()
        {
            return Ok(true);
        }
    }
}
