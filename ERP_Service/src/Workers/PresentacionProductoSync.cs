using ERP_Service.API_Repositories.Interfaces;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using ERP_Service.Workers.Interface;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

namespace ERP_Service.Workers
{
    /// <summary>
    /// Servicio de sincronización de Presentación de Producto.
    ///   1. Lee PresentacionesProducto de fecha_sincronizacion con IdContribuyente
    ///   2. Guarda el startDate ANTES del loop (fecha de inicio real)
    ///   3. Pagina la API (page 1..N) hasta recibir página vacía
    ///   4. Guarda en local
    ///   5. Actualiza PresentacionesProducto al startDate guardado
    /// </summary>
    public class PresentacionProductoSync : IPresentacionProductoSync
    {
        private readonly ILogger<PresentacionProductoSync> _logger;
        private readonly IFechaSincronizacionRepository _fechaSincronizacionRepository;
        private readonly IPresentacionProductoRepository _apiPresentacionRepository;
        private readonly IPresentacionProductoLocalRepository _presentacionLocalRepository;

        public PresentacionProductoSync(
            ILogger<PresentacionProductoSync> logger,
            IFechaSincronizacionRepository fechaSincronizacionRepository,
            IPresentacionProductoRepository apiPresentacionRepository,
            IPresentacionProductoLocalRepository presentacionLocalRepository)
        {
            _logger = logger;
            _fechaSincronizacionRepository = fechaSincronizacionRepository;
            _apiPresentacionRepository = apiPresentacionRepository;
            _presentacionLocalRepository = presentacionLocalRepository;
        }

        public async Task sync(int IdContribuyente)
        {
            try
            {
                // With no stored row the date is null and falls back to 100 years back, which
                // requests everything.
                FechaSincronizacion? fechaSincronizacion = _fechaSincronizacionRepository.Get(IdContribuyente);

                // Guardar fecha de inicio ANTES de consultar (la fecha que se guardará al final)
                var startDate = DateTime.Now;

                DateTime fechaDesde = fechaSincronizacion?.PresentacionesProducto ?? DateTime.Now.AddYears(-100);
                // Never starts earlier than 100 years ago; a stored date 150 years back is raised
                // to now minus 100 years.
                fechaDesde = fechaDesde < DateTime.Now.AddYears(-100) ? DateTime.Now.AddYears(-100) : fechaDesde;

                // Pages are 1-based and the loop stops at the first empty page, so two pages with
                // data cost three calls.
                int page = 1;
                while (true)
                {
                    var presentaciones = await _apiPresentacionRepository.ListSync(fechaDesde, page);

                    if (presentaciones.Count > 0)
                    {
                        // Each page is stored as it arrives, so pages saved before a failure stay
                        // saved even though the date is not advanced.
                        _presentacionLocalRepository.SavePresentaciones(presentaciones);
                        _logger.LogInformation($"{presentaciones.Count} Presentaciones de producto sincronizadas. Page {page}.");
                    }
                    else
                    {
                        break; // Sin más datos, salir del loop
                    }
                    page++;
                }

                // Actualizar al inicio real antes de consultar — nunca pierde registros entre ciclos
                _fechaSincronizacionRepository.UpdateLastPresentacionProductoSyncDate(IdContribuyente, startDate);
            }
            catch (Exception ex)
            {
                // Swallowed here, so the date update above is skipped and the next cycle starts
                // again from the previous date. The worker's per-taxpayer catch never sees these
                // exceptions.
                _logger.LogError("PresentacionProductoSync -> " + ex.Message);
            }
        }
    }
}
