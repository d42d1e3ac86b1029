/*
 * Offers two invoice-related endpoints. One builds a QR code image for a key and returns it as
 * base64. The other stores a FacturaDTO locally through IFacturaOfflineRepository.
 */
using ERP_Backend.Shared.Util;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Utilities;
using ERP_Service.Repositories.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;

namespace ERP_Service.Controllers
{
    [ApiController]
    [Route("[controller]/[action]")]
    public class FacturaController: Controller
    {
        private readonly IFacturaOfflineRepository _facturaOfflineRepository;

        public FacturaController(IFacturaOfflineRepository facturaOfflineRepository)
        {
            _facturaOfflineRepository = facturaOfflineRepository;
        }

        [HttpGet("{Clave}", Name = "GenerateQRCode")]
        public IActionResult GenerateQRCode(string Clave)
        {

            // Pipeline: QR bytes for Clave, decoded into a Bitmap, scaled to 100 by 100 pixels,
            // then encoded as base64 inside a Base64Response.
            var bitmap = new System.Drawing.Bitmap(new MemoryStream(QRGenerator.GenerateCodeAsBytes(Clave)));
            var resized = ImageResizer.ResizeImage(bitmap, 100, 100);
            string base64Qr = ImageTransform.ToBase64(resized);
            return Ok(new Base64Response { Content = base64Qr});

        }

        [HttpPost]
        public IActionResult Post([FromBody] FacturaDTO document)
        {
            try
            {

                var result = _facturaOfflineRepository.SaveDocument(document);

                if (result)
                {
                    return Ok(new SuccessResult() { Message = "Documento guardado localmente." }); ;
                }
                else
                {
                    return Ok(new ErrorResult() { Message = "Error al guardar documento localmente." }); ;
                    
                }
            }
            catch (Exception ex)
            {
                return Ok(new GlobalErrorResult() { Message = ex.Message }); ;
            }
        }


    }
}
