/*
 * Downloads one page of taxpayer (Contribuyente) records changed since a date from the remote API;
 * on failure the exception message joins the response body and the HTTP reason phrase with " |
 * ReasonPhrase: ".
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
    public class ContribuyentesRepository : IContribuyentesRepository
    {
        private readonly IHttpService _httpClient;

        public ContribuyentesRepository(IHttpService httpService)
        {
            _httpClient = httpService;
        }

        public async Task<List<Contribuyente>> ListSync(DateTime date, int page)
        {
            var response = await _httpClient.Get<List<Contribuyente>>($"Contribuyente/ListSync?date={HttpUtility.UrlEncode(date.ToString("yyyy-MM-dd HH:mm:ss"))}&page={page}");
            if (!response.Success)
            {
                throw new ApplicationException((await response.GetBody())+" | ReasonPhrase: "+response?.HttpResponseMessage?.ReasonPhrase);
            }
            // Unlike ClientsRepository, a successful reply without a payload is passed back as it
            // is, with no substitution of an empty list.
            return response.Response;
        }
    }
}
