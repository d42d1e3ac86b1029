/*
 * Serves product data from the local store and pulls single products from the remote API. Find
 * looks a product up by code or barcode. List builds a filter expression from the paging request's
 * options and returns a page of ProductoDTO with a computed tax-inclusive price. SyncProduct makes
 * sure a session exists through IAuthenticate, fetches the product remotely and saves it through
 * the local repository. Errors in SyncProduct are logged and reported as a 200 response carrying a
 * GlobalErrorResult.
 */
using ERP_Backend.Shared.Util;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Entities;
using ERP_Frontend.Shared.Utilities;
using ERP_Service.API_Auth.Interfaces;
using ERP_Service.API_Repositories.Interfaces;
using ERP_Service.Model;
using ERP_Service.Repositories;
using ERP_Service.Repositories.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System.Linq.Expressions;

namespace ERP_Service.Controllers
{
    [ApiController]
    [Route("[controller]/[action]")]
    public class ProductoController : Controller
    {
        /// <summary>
        /// Find and List read through this repository. SyncProduct writes through
        /// _localProductRepository, which is injected separately.
        /// </summary>
        private readonly IProductRepository _productRepository;
        private AutoMapper.IMapper _mapper;
        private readonly IAuthenticate _authenticate;
        private readonly ILogger<ProductoController> _logger;
        private readonly IProductsRepository _apiProductsRepository;
        private readonly IProductRepository _localProductRepository;

        public ProductoController(IProductRepository productRepository, AutoMapper.IMapper mapper,
            IAuthenticate authenticate, ILogger<ProductoController> logger, IProductsRepository apiProductsRepository,
            IProductRepository localProductRepository)
        {
            _productRepository = productRepository;
            _mapper = mapper;
            _authenticate = authenticate;
            _logger = logger;
            _apiProductsRepository = apiProductsRepository;
            _localProductRepository = localProductRepository;
        }

        [HttpGet("{IdContribuyente}/{code}")]
        public virtual IActionResult Find(int IdContribuyente, string code)
        {
            // Matches within one IdContribuyente when the given code equals either Codigo or
            // CodigoBarras, so more than one product can be returned.
            IEnumerable<Producto> data = _productRepository.Find(x => x.IdContribuyente == IdContribuyente && (x.Codigo == code || x.CodigoBarras == code));



            // An empty result gives 404. Any match returns all matches as DTOs.
            if (data.Count() > 0)
            {
                return Ok(_mapper.Map<IEnumerable<ProductoDTO>>(data));
            }
            else
            {
                return NotFound("Producto no encontrado en BD local.");
            }

        }

        [HttpPost]
        public IActionResult List([FromBody] ProductsPaginationRequest paginationRequest, [FromQuery] int IdContribuyente)
        {

            // Base filter: products that are not deleted and belong to the requested
            // IdContribuyente.
            Expression<Func<Producto, bool>> filter = x => x.Eliminado == false && x.IdContribuyente == IdContribuyente;

            //Filtrar por el campo de busqueda de la tabla.
            var search = paginationRequest.search?.value;
            if (!string.IsNullOrEmpty(search))
            {
                // The search term is ORed over detail, code and barcode, and a null barcode counts
                // as a non-match.
                filter = filter.And(x => x.Detalle.Contains(search) || x.Codigo.Contains(search) || (x.CodigoBarras != null ? x.CodigoBarras.Contains(search) : false));
            }

            //Filtro para estraer productos sin existencias negativas.
            if (paginationRequest.filtraExistenciasNegativas)
            {
                // Because && binds tighter than ||, a product passes when it allows negative stock
                // (null counts as allowing), or it disallows it and has Existencia > 0, or its
                // IdTipoProducto is 1. Example: PermiteExistenciaNegativa false, Existencia 0,
                // IdTipoProducto 2 is excluded. The same product with IdTipoProducto 1 is kept.
                filter = filter.And(x => (x.PermiteExistenciaNegativa ?? true) || !(x.PermiteExistenciaNegativa ?? true) && x.Existencia > 0 || x.IdTipoProducto == 1);
            }

            if (paginationRequest.requiereCodigoCabys)
            {
                // Keeps only products with a non-empty, non-null CodigoCabys.
                filter = filter.And(x => x.CodigoCabys != "" && x.CodigoCabys != null);
            }

            IEnumerable<Producto> products = _productRepository.Find(paginationRequest, filter, out int recordsFiltered);

            // The mapped page is materialized into a List so that ForEach can set
            // PrecioConImpuestos on each DTO.
            var pageResponse = _mapper.Map<IEnumerable<Producto>, IEnumerable<ProductoDTO>>(products).ToList();

            // The tax-inclusive price is computed from each DTO's unit price and its own
            // ProductoImpuestos.
            pageResponse.ForEach(x => x.PrecioConImpuestos = x.PrecioUnitario.compoundPriceWithTaxes(x.ProductoImpuestos));

            var response = new PaginationResponse<ProductoDTO>()
            {
                draw = paginationRequest.draw,
                recordsFiltered = recordsFiltered,
                data = pageResponse
            };

            return Ok(response);

        }


        [HttpGet("{idContribuyente}/{idProducto}")]

        public async Task<IActionResult> SyncProduct(int idContribuyente, long idProducto)
        {
            try
            {

                #region Login

                // A login is tried only when no session exists for this idContribuyente. If that
                // login fails, the method stops before calling the remote API.
                if (!await _authenticate.IsUserLoggedIn(idContribuyente))
                {
                    var login = await _authenticate.Login(idContribuyente);
                    if (!login)
                    {
                        _logger.LogError(message: $"ProductoController-> No se pudo Iniciar sesión.");
                        return Ok(new GlobalErrorResult() { Message = "No se pudo autenticar desde el servicio local." });
                    }
                }
                #endregion

                var response = await _apiProductsRepository.SyncProduct(idProducto);
                // An empty remote result saves nothing and is only logged, yet the reply still
                // reports success.
                if (response.Count > 0)
                {
                    _localProductRepository.SaveProducts(response);
                    _logger.LogInformation(message: $"{response.Count} Producto sincronizado ({idProducto}).");
                }
                else
                {
                    _logger.LogInformation($"No se encontró informacion del producto id: {idProducto}.");
                }
                return Ok(new SuccessResult() { Message = "Producto sincronizado." });

            }
            catch (Exception ex)
            {
                // Any failure, including the ApplicationException thrown by the remote repository,
                // is logged with the product id and answered with a generic message.
                _logger.LogError(ex, $"ProductoController-> Error al sincronizar el producto ({idProducto}).");
                return Ok(new GlobalErrorResult() { Message = "No se pudo sincronizar el producto desde el servicio local." });
            }
        }


    }
}
