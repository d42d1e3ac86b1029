/*
 * Exposes the local service's client (Receptor) endpoints: bulk save from a JSON string, paged
 * search for a grid, and resync of one client from the remote API. SyncClient checks for a session
 * for the caller's taxpayer through IAuthenticate, or opens one. It then fetches through
 * IClientsRepository and persists through IReceptorRepository. SaveClients and SyncClient report
 * errors as HTTP 200 carrying a GlobalErrorResult, so callers must read the payload, not the
 * status code.
 */
using AutoMapper;
using ERP_Service.API_Auth.Interfaces;
using ERP_Service.API_Repositories.Interfaces;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Entities;
using ERP_Frontend.Shared.FilterBuilder;
using ERP_Frontend.Shared.Http;
using ERP_Frontend.Shared.Utilities;


using ERP_Backend.Shared.Extensions;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace ERP_Service.Controllers
{
    public class ReceptorController : BaseController
    {
        /// <summary>
        /// Local database repository; _clientsRepository below is the remote API client, and the
        /// two names differ only by one letter s.
        /// </summary>
        private readonly IReceptorRepository _clientRepository;
        private readonly IClientsRepository _clientsRepository;
        private readonly IAuthenticate _authenticate;
        private readonly ILogger<ReceptorController> _logger;
        private IMapper _mapper;
        public ReceptorController(IReceptorRepository clientRepository, IMapper mapper, IAuthenticate authenticate, ILogger<ReceptorController> logger
            , IClientsRepository clientsRepository, IConfiguracionServicioRepository configuracionServicioRepository)
            : base(mapper, configuracionServicioRepository)
        {
            _clientRepository = clientRepository;
            _authenticate = authenticate;
            _mapper = mapper;
            _logger = logger;
            _clientsRepository = clientsRepository;
        }

        [HttpPost]
        public IActionResult SaveClients([FromBody] string jsonReceptores)
        {
            try
            {
                var sw = System.Diagnostics.Stopwatch.StartNew();
                var options = new System.Text.Json.JsonSerializerOptions { PropertyNameCaseInsensitive = true };
                var receptores = System.Text.Json.JsonSerializer.Deserialize<List<Receptor>>(jsonReceptores, options);
                // A JSON null gives a null list and a count of 0, and that null is still passed to
                // SaveClients.
                var count = receptores?.Count ?? 0;
                _clientRepository.SaveClients(receptores);
                sw.Stop();
                // Integer division truncates, so 1999 ms reports 1s and anything under a second
                // reports 0s.
                return Ok(new SuccessResult { Status = true, Message = $"{count} clientes sincronizados en {sw.ElapsedMilliseconds / 1000}s." });
            }
            catch (Exception ex)
            {
                return Ok(new GlobalErrorResult { Message = ex.Message });
            }
        }

        [HttpPost]
        public IActionResult List([FromBody] ClientsPaginationRequest paginationRequest, [FromQuery] int IdContribuyente, [FromQuery] string IdSucursal)
        {
            var user = GetUser();
            var filters = ClientsFilterBuilder.Build<Receptor>(user, paginationRequest);
            var clientResult = _clientRepository.Find(paginationRequest, filters, out int recordsFiltered);
            var clientsPaginationResponse = new PaginationResponse<ReceptorDTO>
            {
                draw = paginationRequest.draw
                ,
                recordsFiltered = recordsFiltered
                ,
                data = _mapper.Map<IEnumerable<ReceptorDTO>>(clientResult)
            };

            return Ok(clientsPaginationResponse);
        }

        /// <summary>
        /// Syncs a single client from the API by RECEPTOR ID and saves it to the local database.
        /// </summary>
        /// <param name="idReceptor">The RECEPTOR ID of the client to sync</param>
        /// <returns>Success or error message</returns>
        [HttpGet("{idReceptor}")]
        public async Task<IActionResult> SyncClient(long idReceptor)
        {
            try
            {
                // Forward to /api/
                SendDataToMainService($"Receptor/SyncClient/{idReceptor}", HttpMethod.Post, idReceptor);

                // Authenticate with API service and get the client data
                var currentUser = GetUser();
                // Login is tried only when no session exists for the user's taxpayer id; if it
                // fails, the request ends with an error payload and nothing is fetched or saved.
                if(!(await _authenticate.IsUserLoggedIn(currentUser.IdContribuyente)))
                {
                    if(!(await _authenticate.Login(currentUser.IdContribuyente)))
                    {
                        _logger.LogError("ReceptorController-> No se pudo Iniciar sesión.");
                        return Ok(new GlobalErrorResult() { Message = "No se pudo autenticar desde el servicio local." });
                    }
                }

                // Throws ApplicationException on an HTTP failure, which the catch below turns into
                // an error payload; an empty or null reply arrives as an empty list.
                var clientes = await _clientsRepository.SyncClient(idReceptor);
                
                // Save to local database, unless no data is found to sync.
                if(clientes.Count > 0)
                {
                    _clientRepository.SaveClients(clientes);
                    _logger.LogInformation($"{clientes.Count} Receptor sincronizado ({idReceptor}).");
                }
                else
                {
                    _logger.LogInformation($"No se encontró informacion del receptor id: {idReceptor}.");
                }

                // The same success message is returned whether or not a client was found; only the
                // log tells the two cases apart.
                return Ok(new SuccessResult() { Message = $"Receptor sincronizado." });
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error en SyncClient {Message}", ex.Message);
                return Ok(new GlobalErrorResult() { Message = ex.Message });
            }
        }
    }
}
