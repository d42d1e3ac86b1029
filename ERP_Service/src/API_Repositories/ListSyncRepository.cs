using ERP_Frontend.Shared.Http.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;

namespace ERP_Service.API_Repositories
{
    /// <summary>
    /// Reads one page of the records of a kind changed since a date from the main server's
    /// "{kind}/ListSync", as ContribuyentesRepository does for taxpayers.
    /// </summary>
    public abstract class ListSyncRepository<T>
    {
        private readonly IHttpService _httpClient;
        private readonly string _kind;

        protected ListSyncRepository(IHttpService httpService, string kind)
        {
            _httpClient = httpService;
            _kind = kind;
        }

        public async Task<List<T>> ListSync(DateTime date, int page)
        {
            var response = await _httpClient.Get<List<T>>($"{_kind}/ListSync?date={HttpUtility.UrlEncode(date.ToString("yyyy-MM-dd HH:mm:ss"))}&page={page}");

            if (!response.Success)
            {
                throw new ApplicationException((await response.GetBody()) + " | ReasonPhrase: " + response?.HttpResponseMessage?.ReasonPhrase);
            }

            return response.Response ?? new List<T>();
        }
    }
}
