/*
 * Reads Producto data from the remote API through IHttpService, either as a dated, paged sync
 * batch or as a single product by id. Each call throws an ApplicationException with the body when
 * the response is not successful.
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
    public class ProductsRepository : IProductsRepository
    {
        private readonly IHttpService _httpClient;

        public ProductsRepository(IHttpService httpService)
        {
            _httpClient = httpService;
        }


        public async Task<List<Producto>> ListSync(DateTime date, int page, string idSucursal)
        {
            // Only the date is URL-encoded. idSucursal is inserted into the query string as given.
            var response = await _httpClient.Get<List<Producto>>($"Producto/ListSync?date={HttpUtility.UrlEncode(date.ToString("yyyy-MM-dd HH:mm:ss"))}&page={page}&idSucursal={idSucursal}");
            if (!response.Success)
            {
                throw new ApplicationException(await response.GetBody());
            }
            return response.Response;
        }

        /// <summary>
        /// Returns a list rather than one item. ProductoController treats an empty list as "nothing
        /// found" and does not treat it as an error.
        /// </summary>
        public async Task<List<Producto>> SyncProduct(long idProducto)
        {
            var response = await _httpClient.Get<List<Producto>>($"Producto/SyncProduct?idProducto={idProducto}");
            if (!response.Success)
            {
                throw new ApplicationException(await response.GetBody());
            }
            return response.Response;
        }
    }
}
