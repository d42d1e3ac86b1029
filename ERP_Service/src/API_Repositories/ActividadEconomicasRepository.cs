/*
 * Fetches one page of economic activities changed since a given moment from the remote API through
 * the injected IHttpService, returning the deserialized list or throwing an ApplicationException
 * carrying the error body.
 */
using ERP_Frontend.Shared.Http.Interfaces;
using ERP_Service.API_Repositories.Interfaces;
using ERP_Service.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;

namespace ERP_Service.API_Repositories
{
    public class ActividadEconomicasRepository : IActividadEconomicasRepository
    {
        private readonly IHttpService _httpClient;

        public ActividadEconomicasRepository(IHttpService httpService)
        {
            _httpClient = httpService;
        }

        public async Task<List<ActividadEconomica>> ListSync(DateTime date, int page)
        {
            // The timestamp goes out under lastSyncDate, unlike the date parameter of the sibling
            // repositories, as 24-hour text without fractions; after encoding the space becomes +
            // and each colon %3a.
            var response = await _httpClient.Get<List<ActividadEconomica>>($"ActividadEconomica/ListSync?lastSyncDate={HttpUtility.UrlEncode(date.ToString("yyyy-MM-dd HH:mm:ss"))}&page={page}");
            if (!response.Success)
            {
                var body = await response.GetBody();
                throw new ApplicationException(body);
            }
            return response.Response;
        }
    }
}
