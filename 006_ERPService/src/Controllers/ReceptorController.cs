/*
 * Exposes Receptor data over HTTP. SaveClients takes a batch of receptors and hands it to the
 * repository. List serves filtered, paged receptors in the draw/search/recordsFiltered shape of a
 * server-side table request. Both use the injected IReceptorRepository, and List maps entities to
 * ReceptorDTO through AutoMapper.
 */
using ERP_Backend.Shared.Util;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Entities;
using ERP_Frontend.Shared.Utilities;
using ERP_Service.Model;
using ERP_Service.Repositories;
using ERP_Service.Repositories.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using System.Drawing.Imaging;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization.Json;
using System.Text.Json;

namespace ERP_Service.Controllers
{
    [ApiController]
    [Route("[controller]/[action]")]
    public class ReceptorController : Controller
    {
        private readonly IReceptorRepository _clientRepository;
        private AutoMapper.IMapper _mapper;

        public ReceptorController(IReceptorRepository clientRepository, AutoMapper.IMapper mapper)
        {
            _clientRepository = clientRepository;
            _mapper = mapper;
        }

        [HttpPost]
        public IActionResult SaveClients([FromBody] string jsonReceptores)
        {
            try
            {
                var stopwatch = System.Diagnostics.Stopwatch.StartNew();
                var options = new JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true
                };
                List<Receptor>? receptores = JsonSerializer.Deserialize<List<Receptor>>(jsonReceptores, options);
                // A body that deserializes to null counts as 0 receptors in the message.
                var receptorSize = receptores?.Count ?? 0;
                _clientRepository.SaveClients(receptores);
                stopwatch.Stop();

                // Integer division truncates the timing, so 2500 ms reads as "2s" and anything
                // under 1000 ms as "0s".
                return Ok(new SuccessResult() { Status = true, Message = $"{receptorSize} clientes sincronizados en {stopwatch.ElapsedMilliseconds / 1000}s." });

            }
            catch (Exception ex)
            {
                return Ok(new GlobalErrorResult() { Message = ex.Message });
            }

        }
        [HttpPost]
        public IActionResult List([FromBody] PaginationRequest paginationRequest, [FromQuery] int IdContribuyente)
        {

            Expression<Func<Receptor, bool>> filter = x => x.IdContribuyente == IdContribuyente && x.Estado == true;

            //Filtrar por el campo de busqueda de la tabla.
            var search = paginationRequest.search?.value;
            if (!string.IsNullOrEmpty(search))
            {
                // The search term is ORed across name, email and identification number, and this
                // group is joined to the base filter with And. Null email or identification values
                // count as non-matches.
                filter = filter.And(x => x.Nombre.Contains(search) || (x.CorreoElectronico != null ? x.CorreoElectronico.Contains(search) : false) || (x.IdentificacionNumero != null ? x.IdentificacionNumero.Contains(search) : false));
            }

            // The repository applies paging from the request and reports through recordsFiltered
            // how many rows matched before paging.
            var clients = _clientRepository.Find(paginationRequest, filter, out int recordsFiltered);


            var response = new PaginationResponse<ReceptorDTO>()
            {
                draw = paginationRequest.draw,
                recordsFiltered = recordsFiltered,
                data = _mapper.Map<IEnumerable<Receptor>, IEnumerable<ReceptorDTO>>(clients)
            };

            return Ok(response);

        }

    }
}
