using ERP_Frontend.Shared.DTOs;
using ERP_Service.API_Auth.Interfaces;
using ERP_Service.API_Repositories.Interfaces;
using ERP_Service.Helpers.Interfaces;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace ERP_Service.Workers
{
    /// <summary>
    /// Hosted service that every minute uploads unsent offline invoices of each valid taxpayer to
    /// the API and records the outcome of each one locally.
    /// </summary>
    public class FacturasSyncWorker : IHostedService, IDisposable
    {
        private readonly ILogger<FacturasSyncWorker> _logger;
        private readonly IServiceScopeFactory _scopeFactory;
        private readonly ISyncLockService _globalSyncLock;
        private Timer _timer = null;
        private readonly SemaphoreSlim _executionLock = new SemaphoreSlim(1, 1);
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();

        public FacturasSyncWorker(IServiceScopeFactory scopeFactory, ILogger<FacturasSyncWorker> logger, ISyncLockService globalSyncLock)
        {
            _scopeFactory = scopeFactory;
            _logger = logger;
            _globalSyncLock = globalSyncLock;
        }

        /// <summary>
        /// Never throws: the async timer callback has nowhere to send an exception.
        /// </summary>
        private async Task DoWork(object state)
        {
            if (_cts.IsCancellationRequested)
                return;

            if (!_executionLock.Wait(0))
                return; // Ya hay una sincronización en curso, saltar esta invocación

            try
            {
                List<ConfiguracionServicio> configurations = new List<ConfiguracionServicio>();

                // Crear un scope temporal solo para obtener las configuraciones
                using (var configScope = _scopeFactory.CreateScope())
                {
                    var configuracionServicioRepository = configScope.ServiceProvider.GetRequiredService<IConfiguracionServicioRepository>();
                    configurations = configuracionServicioRepository.GetValidConfigurations();
                }

                // Procesar cada configuración con SU PROPIO scope separado
                foreach (var config in configurations)
                {
                    // Outside the try, so a cancelled wait never reaches the finally that releases
                    // the lock.
                    await _globalSyncLock.AcquireAsync(_cts.Token);
                    try
                    {
                        using var scope = _scopeFactory.CreateScope();
                        var authenticate = scope.ServiceProvider.GetRequiredService<IAuthenticate>();

                        if (!await authenticate.IsUserLoggedIn(config.IdContribuyente))
                        {
                            if (!await authenticate.Login(config.IdContribuyente))
                            {
                                // A failed login skips the taxpayer without a log entry; the
                                // finally still releases the global lock.
                                continue;
                            }
                        }

                        await Sync(scope, config.IdContribuyente);
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "FacturasSyncWorker.DoWork -> EXCEPCIÓN para IdContribuyente: {IdContribuyente}: {Message}", config.IdContribuyente, ex.Message);
                    }
                    finally { _globalSyncLock.Release(); }
                }
            }
            catch (OperationCanceledException) when (_cts.IsCancellationRequested)
            {
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "{Message}", ex.Message);
            }
            finally
            {
                _executionLock.Release();
            }
        }

        internal async Task Sync(IServiceScope scope, int IdContribuyente)
        {
            try
            {
                var facturaOfflineRepository = scope.ServiceProvider.GetRequiredService<IFacturaOfflineRepository>();
                var facturaRepository = scope.ServiceProvider.GetRequiredService<IFacturaRepository>();

                // Ends only when ListSync returns an empty page.
                for (int page = 1; page != -1; page++)
                {
                    var facturasOffline = facturaOfflineRepository.ListSync(IdContribuyente, page);
                    if (facturasOffline.Count > 0)
                    {
                        foreach (var factura in facturasOffline)
                        {
                            // Per-invoice try so one failed post does not stop the rest of the
                            // page.
                            try
                            {
                                var result = await facturaRepository.Post(factura);
                                if (result.Status)
                                {
                                    // Without an id the invoice cannot be marked, so it is not
                                    // flagged as sent locally.
                                    if (factura.IdFacturaOffline.HasValue)
                                    {
                                        facturaOfflineRepository.MarkAsSent(factura.IdFacturaOffline.GetValueOrDefault());
                                    }
                                    else
                                    {
                                        _logger.LogError("IdFacturaOffline nulo.");
                                    }
                                }
                                else
                                {
                                    // The API's message is stored against the invoice, and it is
                                    // not marked as sent.
                                    if (factura.IdFacturaOffline.HasValue)
                                    {
                                        facturaOfflineRepository.UpdateError(factura.IdFacturaOffline.GetValueOrDefault(), result.Message);
                                    }
                                    _logger.LogError($"Error al enviar factura al API ID: {factura.IdFacturaOffline} | {result.Message}");
                                }
                            }
                            catch (Exception ex)
                            {
                                // Exceptions during the post are stored the same way as an API
                                // rejection.
                                if (factura.IdFacturaOffline.HasValue)
                                {
                                    facturaOfflineRepository.UpdateError(factura.IdFacturaOffline.GetValueOrDefault(), ex.Message);
                                }
                                _logger.LogError($"Error al enviar factura al API ID: {factura.IdFacturaOffline} | {ex.Message}");
                            }
                            
                        }

                        // Counts every invoice on the page, whether it was sent or failed.
                        _logger.LogInformation($"{facturasOffline.Count} Facturas sincronizadas. Page {page}.");
                    }
                    else
                    {
                        break;
                    }


                }
            }
            catch (Exception ex)
            {
                // An error outside the per-invoice try, such as from ListSync, ends this
                // taxpayer's upload; invoices already marked stay marked.
                _logger.LogError($"Error en FacturasSyncWorker.sync | {ex}");
            }
        }

        public Task StartAsync(CancellationToken cancellationToken)
        {
            try
            {
                // First pass 15 seconds after start, then every minute. A pass longer than a
                // minute makes the ticks that fall inside it return without work.
                _timer = new Timer(async (o) => await DoWork(o), null, TimeSpan.FromSeconds(15), TimeSpan.FromMinutes(1));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "FacturasSyncWorker-> StartAsync {Message}", ex.Message);
            }

            return Task.CompletedTask;
        }

        public async Task StopAsync(CancellationToken cancellationToken)
        {
            // Cancel first so ticks firing during shutdown return at once, then stop the timer and
            // wait up to 30 seconds for the running pass.
            _cts.Cancel();
            _timer?.Change(Timeout.Infinite, 0);
            using var linked = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            try
            {
                linked.CancelAfter(TimeSpan.FromSeconds(30));
                await _executionLock.WaitAsync(linked.Token);
                _executionLock.Release();
            }
            catch (OperationCanceledException)
            {
                _logger.LogWarning("FacturasSyncWorker.StopAsync -> Timeout esperando que el callback en curso termine.");
            }
        }

        public void Dispose()
        {
            _timer?.Dispose();
            _executionLock.Dispose();
            _cts.Dispose();
        }
    }
}
