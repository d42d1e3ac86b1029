using ERP_Service.API_Repositories.Interfaces;
using ERP_Service.Model;
using ERP_Service.Workers.Interface;
using ERP_Service.Repositories.Interfaces;
using Microsoft.Extensions.Logging;

namespace ERP_Service.Workers
{
    /// <summary>
    /// Pulls discounts changed since the stored discount sync date, page by page, and saves them
    /// locally.
    /// </summary>
    public class DiscountsSync : IDiscountsSync
    {
        private readonly ILogger<DiscountsSync> _logger;
        private readonly IFechaSincronizacionRepository _fechaSincronizacionRepository;
        private readonly IDiscountsRepository _apiDiscountsRepository;
        private readonly IDescuentoRepository _descuentoRepository;
        public DiscountsSync(ILogger<DiscountsSync> logger, IFechaSincronizacionRepository fechaSincronizacionRepository, IDiscountsRepository apiDiscountsRepository, IDescuentoRepository descuentoRepository) 
        {
            _logger = logger;
            _fechaSincronizacionRepository = fechaSincronizacionRepository;
            _apiDiscountsRepository = apiDiscountsRepository;
            _descuentoRepository = descuentoRepository;
        }

        public async Task sync(int IdContribuyente)
        {


            try
            {
                var fechaSincronizacion = _fechaSincronizacionRepository.Get(IdContribuyente);
                // Taken before paging so anything changed while pages are fetched falls after the
                // next cutoff.
                DateTime startProcessDate = DateTime.Now;
                DateTime lastDiscountsSyncDate = fechaSincronizacion?.Descuentos ?? DateTime.Now.AddYears(-100);

                // Clamp so an old or default stored date never asks for more than 100 years of
                // history.
                lastDiscountsSyncDate = lastDiscountsSyncDate < DateTime.Now.AddYears(-100) ? DateTime.Now.AddYears(-100) : lastDiscountsSyncDate;

                List<Descuento> discounts;

                // Only an empty page ends paging.
                for (int page = 1; page != -1; page++)
                {
                    discounts = await _apiDiscountsRepository.ListSync(lastDiscountsSyncDate, page);
                    if (discounts.Count > 0)
                    {
                        _descuentoRepository.SaveDiscounts(discounts);
                        _logger.LogInformation($"{discounts.Count} Descuentos sincronizados. Page {page}.");
                    }
                    else
                    {
                        break;
                    }

                    discounts = null;
                }

                // Runs even when no discount arrived. An exception on any page skips it, so the
                // next run starts again from the same date.
                _fechaSincronizacionRepository.UpdateLastDiscountSyncDate(IdContribuyente, startProcessDate);
                fechaSincronizacion = null;
            }
            catch (Exception ex)
            {
                _logger.LogError("DiscountsSync -> " + ex.Message);
            }
        }

    }
}
