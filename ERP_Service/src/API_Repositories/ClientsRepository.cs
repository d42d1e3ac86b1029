/*
 * Pulls client (Receptor) records from the remote API, either as a page of changes since a date or
 * as the entries for one id. Failures are logged with status code and body, then raised as
 * ApplicationException for the caller to catch. A successful reply with no payload comes back as
 * an empty list, so callers can read Count directly.
 */
using ERP_Frontend.Shared.Http.Interfaces;
using ERP_Service.API_Repositories.Interfaces;
using ERP_Service.Model;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;

namespace ERP_Service.API_Repositories
{
    public class ClientsRepository : IClientsRepository
    {
        private readonly IHttpService _httpClient;
        private readonly ILogger<ClientsRepository> _logger;

        public ClientsRepository(IHttpService httpService, ILogger<ClientsRepository> logger)
        {
            _httpClient = httpService;
            _logger = logger;
        }

        public async Task<List<Receptor>> ListSync(DateTime date, int page)
        {
            // The date is formatted to the second and URL-encoded; page is passed as given, with
            // no check on zero or negative values.
            var url = $"Receptor/ListSync?date={HttpUtility.UrlEncode(date.ToString("yyyy-MM-dd HH:mm:ss"))}&page={page}";

            var response = await _httpClient.Get<List<Receptor>>(url);
            if (!response.Success)
            {
                var errorBody = await response.GetBody();
                // Null-conditional access keeps the log and the message usable when the wrapper
                // holds no HttpResponseMessage; the status then prints as empty.
                var statusCode = response?.HttpResponseMessage?.StatusCode;
                _logger.LogError("ClientsRepository.ListSync -> ERROR - StatusCode: {StatusCode}, Body: {Body}", statusCode, errorBody);
                throw new ApplicationException($"Error en ListSync de clientes - StatusCode: {statusCode} - {errorBody}");
            }
            if (response.Response == null)
            {
                _logger.LogWarning("ClientsRepository.ListSync -> Respuesta NULL. Date: {Date}, Page: {Page}", date, page);
                return new List<Receptor>();
            }
            return response.Response;
        }

        public async Task<List<Receptor>> SyncClient(long idReceptor)
        {
            var response = await _httpClient.Get<List<Receptor>>($"Receptor/SyncClient?idReceptor={idReceptor}");
            if (!response.Success)
            {
                var errorBody = await response.GetBody();
                _logger.LogError("ClientsRepository.SyncClient -> ERROR - IdReceptor: {IdReceptor}, StatusCode: {StatusCode}, Body: {Body}", idReceptor, response?.HttpResponseMessage?.StatusCode, errorBody);
                throw new ApplicationException($"Error en SyncClient - IdReceptor: {idReceptor} - {errorBody}");
            }
            // Same null-to-empty rule as ListSync, which ReceptorController.SyncClient relies on
            // when it tests Count.
            return response.Response ?? new List<Receptor>();
        }
    }
}
