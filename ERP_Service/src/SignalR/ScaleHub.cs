/*
 * SignalR hub at /scaleHub: a connected till asks for the current weight with GetWeight and gets
 * a ScaleReadResult back on "ReceiveWeight". The scale is read on the configured port and baud
 * rate; with AutoDetectarPuertoBalanza the machine's other serial ports are tried as well.
 */
using ERP_Service.Helpers;
using ERP_Service.Helpers.Interfaces;
using ERP_Service.Repositories.Interfaces;
using Microsoft.AspNetCore.SignalR;

namespace ERP_Service.SignalR
{
    public class ScaleHub : Hub
    {
        private readonly IScaleReaderService _scaleReaderService;
        private readonly IConfiguracionServicioRepository _configuracionServicioRepository;

        public ScaleHub(IScaleReaderService scaleReaderService, IConfiguracionServicioRepository configuracionServicioRepository)
        {
            _scaleReaderService = scaleReaderService;
            _configuracionServicioRepository = configuracionServicioRepository;
        }

        public async Task GetWeight()
        {
            ScaleReadResult result;
            try
            {
                // The hub is anonymous, so the till's configuration is the first one, as TestWorker reads it.
                var config = _configuracionServicioRepository.GetConfigurations().FirstOrDefault();
                if (config?.AutoDetectarPuertoBalanza == true)
                {
                    result = _scaleReaderService.ReadWithPortFallback(config.PuertoCOM, null, config.BaudRateBalanza);
                }
                else
                {
                    result = new ScaleReadResult { Success = true, Port = config?.PuertoCOM };
                    result.Weight = _scaleReaderService.ReadCurrentValue(config?.PuertoCOM, null, config?.BaudRateBalanza);
                }
            }
            catch (Exception ex)
            {
                result = new ScaleReadResult { Success = false, Error = ex.Message };
            }
            await Clients.Caller.SendAsync("ReceiveWeight", result);
        }
    }
}
