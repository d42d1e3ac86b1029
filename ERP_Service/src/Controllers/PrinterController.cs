/*
 * Wraps IPrinterService as HTTP endpoints that list installed printers, report the default
 * printer, install one from a path and query a printer's status.
 */
using ERP_Service.Repositories.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using PrintIt.Core;

namespace ERP_Service.Controllers
{
    [ApiController]
    [Route("[controller]/[action]")]
    public sealed class PrinterController : ControllerBase
    {

        private readonly IPrinterService _printerService;

        public PrinterController(IPrinterService printerService)
        {
            _printerService = printerService;
        }
        [HttpGet]
        public IActionResult ListPrinters()
        {
            var printersFound = _printerService.GetInstalledPrinters();
            return Ok(printersFound);
        }

        [HttpGet]
        public IActionResult DefaultPrinter()
        {
            var printer = _printerService.GetDefaultPrinter();
            return Ok(printer);
        }

        [HttpPost]
        public IActionResult InstallPrinter([FromQuery] string printerPath)
        {
            // The path is passed through unchanged, and the reply is an empty 200.
            _printerService.InstallPrinter(printerPath);
            return Ok();
        }

        [HttpGet]
        public IActionResult Status([FromQuery] string printerName)
        {
            // A missing or empty name falls back to the default printer before the status query.
            if (string.IsNullOrEmpty(printerName))
            {
                printerName = _printerService.GetDefaultPrinter();
            }

            var printerIsOnline = _printerService.GetPrinterStatus(printerName);

            return Ok(printerIsOnline);
        }
    }
}
