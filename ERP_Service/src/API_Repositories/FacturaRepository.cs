/*
 * Posts an invoice to the remote Factura/Post endpoint, marked with a FromLocalService header.
 * Post sets that header, measures and logs the default headers, then sends. On failure it dumps
 * per-header detail when the body looks like an oversize or 400 error, and throws. The outer catch
 * logs every exception with the invoice id and rethrows it. MaskHeaderValue hides credentials in
 * those logs, and HandleResponse turns a successful reply into a GlobalResult.
 */
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Http.Interfaces;
using ERP_Frontend.Shared.Utilities;
using ERP_Service.API_Repositories.Interfaces;
using ERP_Service.Model;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Metadata;
using System.Text;
using System.Threading.Tasks;

namespace ERP_Service.API_Repositories
{
    public class FacturaRepository : IFacturaRepository
    {
        private readonly IHttpService _httpClient;
        private readonly ILogger<FacturaRepository> _logger;

        public FacturaRepository(IHttpService httpService, ILogger<FacturaRepository> logger)
        {
            _httpClient = httpService;
            _logger = logger;
        }
        public async Task<GlobalResult?> Post(FacturaDTO data)
        {
            // The header goes into DefaultRequestHeaders, so it applies to every later request
            // sent through the same HttpClient; removing before adding keeps exactly one
            // FromLocalService value however many invoices are posted.
            try
            {
                // Asegurar que el header FromLocalService esté configurado para cada petición
                _httpClient.httpClient.DefaultRequestHeaders.Remove("FromLocalService");
                _httpClient.httpClient.DefaultRequestHeaders.Add("FromLocalService", "true");
                
                // Log para confirmar que el header está configurado
                var fromLocalServiceValue = _httpClient.httpClient.DefaultRequestHeaders.GetValues("FromLocalService").FirstOrDefault();
                _logger.LogInformation($"Header FromLocalService configurado: {fromLocalServiceValue}");
                
                // Log del tamaño total de headers antes de enviar
                var headersSummary = string.Join("; ", _httpClient.httpClient.DefaultRequestHeaders.Select(h => $"{h.Key}={string.Join(",", h.Value)}"));
                // The size is the UTF-8 byte count of the "key=value; " summary including
                // separators, an estimate rather than the bytes on the wire; the unmasked summary
                // is used only for this count.
                var headersSize = System.Text.Encoding.UTF8.GetByteCount(headersSummary);
                var headersSummaryLog = string.Join("; ", _httpClient.httpClient.DefaultRequestHeaders.Select(h => $"{h.Key}={MaskHeaderValue(h.Key, h.Value)}"));
                _logger.LogInformation($"Enviando factura ID: {data.IdFacturaOffline}. Headers size: {headersSize} bytes");
                
                var response = await _httpClient.Post<FacturaDTO>("Factura/Post", data);
                
                if (!response.Success)
                {
                    var errorBody = await response.GetBody();
                    // Log específico para error 400
                    if (errorBody.Contains("Request Too Long") || errorBody.Contains("400"))
                    {
                        _logger.LogError($"ERROR 400 - Request Too Long para factura ID: {data.IdFacturaOffline}");
                        _logger.LogError($"Tamaño total de headers: {headersSize} bytes");
                        _logger.LogError($"Headers enviados: {headersSummaryLog}");
                        
                        // Log detallado de cada header y su tamaño
                        foreach (var header in _httpClient.httpClient.DefaultRequestHeaders)
                        {
                            var headerSize = System.Text.Encoding.UTF8.GetByteCount($"{header.Key}:{string.Join(",", header.Value)}");
                            _logger.LogError($"  - {header.Key}: {MaskHeaderValue(header.Key, header.Value)} ({headerSize} bytes)");
                        }
                    }
                    throw new ApplicationException(errorBody);
                }
                return HandleResponse(response);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Excepción al enviar factura ID: {data.IdFacturaOffline}");
                // throw; keeps the original stack trace, so the ApplicationException raised above
                // reaches the caller after being logged here with the invoice id.
                throw;
            }
        }

        /// <summary>
        /// Returns "***" for Authorization or Cookie, compared case-insensitively; any other header
        /// has its values joined with commas, so a header with values a and b logs as "a,b".
        /// </summary>
        private static string MaskHeaderValue(string key, IEnumerable<string> values)
        {
            if (string.Equals(key, "Authorization", StringComparison.OrdinalIgnoreCase)
                || string.Equals(key, "Cookie", StringComparison.OrdinalIgnoreCase))
            {
                return "***";
            }
            return string.Join(",", values);
        }
       
        /// <summary>
        /// Waits synchronously on the parsed result. If that result is null and the call failed, a
        /// GlobalErrorResult holding the raw body is used instead. Any remaining null becomes an
        /// empty GlobalResult, so callers never get null.
        /// </summary>
        private GlobalResult HandleResponse<T>(ERP_Frontend.Shared.Http.HttpResponseWrapper<T> response)
        {
            GlobalResult? respuesta = response.GetResult<T>().Result;
            if(respuesta == null && response.Success == false)
            {
                respuesta = new GlobalErrorResult() { Message = response.GetBody().Result };
            }
            return respuesta ?? new();
        }
    }
}
