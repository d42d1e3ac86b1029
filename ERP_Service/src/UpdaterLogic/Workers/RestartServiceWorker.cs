/*
 * Restarts a named Windows service on a fixed schedule: StartAsync sets a timer that calls DoWork
 * at once and then every 14 minutes. Each tick returns early if the worker's token is cancelled or
 * the shared IUpdateStatus flag reports an update. Otherwise, and only when the service is
 * Running, it stops the service, waits for Stopped, and starts it again. A service that is already
 * stopped is left alone, and a failed stop skips the start. Errors are logged inside the callback,
 * and StopAsync and Dispose cancel the token and halt the timer.
 */
using ERP_Service.UpdaterLogic.Singleton;
using Microsoft.Extensions.Hosting;
using Serilog;
using ILogger = Serilog.ILogger;
using System.ServiceProcess;

namespace ERP_Service.UpdaterLogic.Workers
{
    public class RestartServiceWorker : IHostedService, IDisposable
    {
        private readonly ILogger _logger;
        private string _serviceName;
        private readonly IUpdateStatus _updateStatus;
        private Timer _timer = null!;
        /// <summary>
        /// StopAsync and Dispose cancel this, and ticks that still fire after that return at the
        /// first check in DoWork.
        /// </summary>
        private readonly CancellationTokenSource _cts = new();

        public RestartServiceWorker(ILogger logger, string serviceName, IUpdateStatus updateStatus)
        {
            _logger = logger;
            _serviceName = serviceName;
            _updateStatus = updateStatus;
        }

        public Task StartAsync(CancellationToken cancellationToken)
        {
            _logger.Information($"Iniciando RestartServiceWorker para '{_serviceName}'.");
            // A due time of zero means a restart is attempted as soon as the host starts, and
            // again every 14 minutes after that.
            _timer = new Timer(async o => await DoWork(o, _cts.Token), null, TimeSpan.Zero, TimeSpan.FromMinutes(14));
            return Task.CompletedTask;
        }

        public Task StopAsync(CancellationToken cancellationToken)
        {
            _logger.Information($"Deteniendo RestartServiceWorker para '{_serviceName}'.");
            _cts.Cancel();
            _timer?.Change(Timeout.Infinite, 0);
            return Task.CompletedTask;
        }

        private async Task DoWork(object? state, CancellationToken stoppingToken)
        {
            try
            {

                if (stoppingToken.IsCancellationRequested == true)
                {
                    _logger.Information("Cancelando ejecución de RestartServiceWorker.");
                    return;
                }

                // Skipping while an update is flagged keeps this worker from stopping or starting
                // the service during that update.
                if (_updateStatus.IsRunning)
                {
                    _logger.Warning($"El proceso de actualizacion está siendo ejecutado en '{_serviceName}'");
                    return;
                }

                // A failed status read counts as not running, so no restart is tried on that tick.
                if (isServiceRunning())
                {
                    var serviceStopped = await stopService();

                    // A start is attempted only after a confirmed stop; otherwise the service
                    // stays in whatever state the failed stop left it.
                    if (!serviceStopped)
                    {
                        _logger.Error($"No se pudo detener el servicio '{_serviceName}'");
                        return;
                    }

                    var serviceStarted = await startServiceAsync();

                    if (serviceStarted)
                    {
                        _logger.Information($"Servicio '{_serviceName}' reiniciado exitosamente.");
                    }
                    else
                    {
                        _logger.Error($"No se pudo iniciar el servicio '{_serviceName}'");
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Error en RestartServiceWorker.DoWork: {ex.Message}");
            }
        }

        /// <summary>
        /// Para / detiene el servicio
        /// </summary>
        /// <returns></returns>
        private async Task<bool> stopService()
        {
            try
            {
                using var serviceController = new ServiceController(_serviceName);

                serviceController.Stop();

                await Task.Delay(5000);

                // Stop, a 5 second pause, then up to 30 seconds of waiting means a stop takes from
                // 5 to about 35 seconds. Together with the start path, a full restart can take
                // about 70 seconds, well inside the 14 minute period. A timeout here throws and is
                // caught below as false.
                serviceController.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));

                return serviceController.Status == ServiceControllerStatus.Stopped;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Error al detener servicio {_serviceName}.");
                return false;
            }
        }

        /// <summary>
        /// Determina si el servicio se esta ejecutando
        /// </summary>
        /// <returns></returns>
        private bool isServiceRunning()
        {
            try
            {
                using var serviceController = new ServiceController(_serviceName);
                return serviceController.Status == ServiceControllerStatus.Running;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error al verificar el estado del servicio.");
                return false;
            }
        }

        /// <summary>
        /// Inicia el servicio 
        /// </summary>
        /// <returns></returns>
        private async Task<bool> startServiceAsync()
        {
            try
            {
                using var serviceController = new ServiceController(_serviceName);
                // If the service is already Running, true is returned with no start call.
                if (serviceController.Status != ServiceControllerStatus.Running)
                {
                    serviceController.Start();
                    await Task.Delay(5000);
                    serviceController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                }
                return true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Error al iniciar el servicio {_serviceName}.");
                return false;
            }
        }



        public void Dispose()
        {
            _logger.Information($"Eliminando RestartServiceWorker para '{_serviceName}'.");
            _cts.Cancel();
            // The token is cancelled before the timer is disposed, so a tick that runs afterwards
            // sees the cancellation and returns.
            _timer?.Dispose();
        }
    }
}
