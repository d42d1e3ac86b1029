/*
 * Fetches one page of Receptor records from the remote API through the injected IHttpService,
 * keyed by a cutoff moment and a page number. It throws an ApplicationException carrying the
 * response body on a failed call.
 */
using ERP_Frontend.Shared.Http.Interfaces;
using ERP_Service.API_Repositories.Interfaces;
using ERP_Service.Model;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Web;

namespace ERP_Service.API_Repositories
{
    public class ClientsRepository : IClientsRepository
    {
        private readonly IHttpService _httpClient;

        public ClientsRepository(IHttpService httpService)
        {
            _httpClient = httpService;
        }

        public async Task<List<Receptor>> ListSync(DateTime date, int page)
        {
            // The date is formatted to the second and URL-encoded, so the space between date and
            // time is sent as '+'.
            var response = await _httpClient.Get<List<Receptor>>($"Receptor/ListSync?date={HttpUtility.UrlEncode(date.ToString("yyyy-MM-dd HH:mm:ss"))}&page={page}");
            if (!response.Success)
            {
                throw new ApplicationException(await response.GetBody());
            }
            return response.Response;
        }
    }
}
