/*
 * Retrieves one page of discounts (Descuento) modified since a date from the remote API, and
 * throws an ApplicationException carrying only the response body when the call fails.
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
    public class DiscountsRepository : IDiscountsRepository
    {
        private readonly IHttpService _httpClient;

        public DiscountsRepository(IHttpService httpService)
        {
            _httpClient = httpService;
        }

        public async Task<List<Descuento>> ListSync(DateTime date, int page)
        {
            var response = await _httpClient.Get<List<Descuento>>($"Descuento/ListSync?date={HttpUtility.UrlEncode(date.ToString("yyyy-MM-dd HH:mm:ss"))}&page={page}");
            if (!response.Success)
            {
                var body = await response.GetBody();
                throw new ApplicationException(body);
            }
            // The payload is returned unchanged, with no null-to-empty substitution like the one
            // in ClientsRepository.
            return response.Response;
        }
    }
}
