/*
 * Sends a FacturaDTO to the remote API and turns the reply into a GlobalResult. Post throws an
 * ApplicationException with the body when the call fails. Otherwise HandleResponse reads the
 * parsed result.
 */
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Http.Interfaces;
using ERP_Frontend.Shared.Utilities;
using ERP_Frontend.Shared.Utilities.ExceptionUtilities;
using ERP_Service.API_Repositories.Interfaces;
using System;
using System.Threading.Tasks;

namespace ERP_Service.API_Repositories
{
    public class FacturaRepository : IFacturaRepository
    {
        private readonly IHttpService _httpClient;

        public FacturaRepository(IHttpService httpService)
        {
            _httpClient = httpService;
        }

        public async Task<GlobalResult> Post(FacturaDTO data)
        {
            var response = await _httpClient.Post("Factura/Post", data);
            if (!response.Success)
            {
                throw new ApplicationException(await response.GetBody());
            }
            return HandleResponse(response);
        }

        /// <summary>
        /// Blocks on GetResult and GetBody through .Result instead of awaiting them. A null parsed
        /// result always ends as a GlobalErrorResult, with the body as its message when the call
        /// failed, so this never returns null.
        /// </summary>
        private GlobalResult HandleResponse<T>(ERP_Frontend.Shared.Http.HttpResponseWrapper<T> response)
        {
            var result = response.GetResult<T>().Result;
            if (result == null && !response.Success)
            {
                result = new GlobalErrorResult()
                {
                    Message = response.GetBody().Result
                };
            }
            return result ?? new GlobalErrorResult();

        }

    }
}
