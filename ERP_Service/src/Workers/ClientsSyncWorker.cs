using ERP_Service.API_Auth.Interfaces;
using ERP_Service.API_Repositories.Interfaces;
using ERP_Service.Helpers.Interfaces;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using ERP_Service.Workers.Interface;
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace ERP_Service.Workers
{
    /// <summary>
    /// Hosted service that every 5 minutes pulls changed clients from the API into the local
    /// receptor table, for each valid taxpayer configuration.
    /// </summary>
    public class ClientsSyncWorker : IHostedService, IDisposable
    {
        private readonly ILogger<ClientsSyncWorker> _logger;
        private readonly IServiceScopeFactory _scopeFactory;
        private readonly ISyncLockService _globalSyncLock;
        private Timer _timer = null;
        /// <summary>
        /// Allows one DoWork at a time; StopAsync also takes it to wait for a pass that is already
        /// running.
        /// </summary>
        private readonly SemaphoreSlim _executionLock = new SemaphoreSlim(1, 1);
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();

        public ClientsSyncWorker(IServiceScopeFactory scopeFactory, ILogger<ClientsSyncWorker> logger, ISyncLockService globalSyncLock)
        {
            _scopeFactory = scopeFactory;
            _logger = logger;
            _globalSyncLock = globalSyncLock;
        }

        public Task StartAsync(CancellationToken cancellationToken)
        {
            try
            {
                // First pass 10 seconds after start, then every 5 minutes. The async callback has
                // nowhere to send an exception, so DoWork must catch everything itself.
                _timer = new Timer(async (o) => await DoWork(o), null, TimeSpan.FromSeconds(10), TimeSpan.FromMinutes(5));
            }
            catch (Exception ex)
            {
                _logger.LogError("ClientsSyncWorker-> StartAsync " + ex.Message);
            }

            return Task.CompletedTask;
        }

        public async Task StopAsync(CancellationToken cancellationToken)
        {
            // Cancel first so ticks firing during shutdown return at once, then stop the timer and
            // wait for the running pass.
            _cts.Cancel();
            _timer?.Change(Timeout.Infinite, 0);
            using var linked = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            try
            {
                linked.CancelAfter(TimeSpan.FromSeconds(30));
                // Getting the execution lock shows no pass is running; it is given back at once
                // because nothing else needs it after stop.
                await _executionLock.WaitAsync(linked.Token);
                _executionLock.Release();
            }
            catch (OperationCanceledException)
            {
                // Expected: el callback en curso supero el timeout de shutdown.
                // No lo liberamos desde aqui para evitar SemaphoreFullException
                // si re-intenta el Wait asi como nosotros llamamos Release.
                _logger.LogWarning("ClientsSyncWorker.StopAsync -> Timeout esperando que el callback en curso termine.");
            }
        }

        private async Task DoWork(object state)
        {
            if (_cts.IsCancellationRequested)
                return;

            // Drop this tick if the previous pass is still running instead of queueing it.
            if (!_executionLock.Wait(0))
                return;

            try
            {
                List<ConfiguracionServicio> configurations = new List<ConfiguracionServicio>();

                // Configurations are read in a short scope of their own; each taxpayer below gets
                // a fresh scope, so scoped services are not shared between taxpayers.
                using (var configScope = _scopeFactory.CreateScope())
                {
                    var configuracionServicioRepository = configScope.ServiceProvider.GetRequiredService<IConfiguracionServicioRepository>();
                    configurations = configuracionServicioRepository.GetValidConfigurations();
                }

                foreach (var config in configurations)
                {
                    // Acquired before the try so a cancelled wait never reaches the finally and
                    // releases a lock it never held; the cancellation then ends the whole pass
                    // through the filtered catch.
                    await _globalSyncLock.AcquireAsync(_cts.Token);
                    try
                    {
                        using var scope = _scopeFactory.CreateScope();
                        var authenticate = scope.ServiceProvider.GetRequiredService<IAuthenticate>();

                        // Si ya existe algun login activo, usarlo. Si no, intentar login.
                        if (!await authenticate.IsUserLoggedIn(config.IdContribuyente))
                        {
                            if (!await authenticate.Login(config.IdContribuyente))
                            {
                                _logger.LogWarning("ClientsSyncWorker.DoWork -> FALLO LOGIN para IdContribuyente: {IdContribuyente}", config.IdContribuyente);
                                // The finally still releases the global lock on this path.
                                continue;
                            }
                        }

                        await sync(scope, config.IdContribuyente);
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "ClientsSyncWorker.DoWork -> EXCEPCIÓN para IdContribuyente: {IdContribuyente}: {Message}", config.IdContribuyente, ex.Message);
                    }
                    finally { _globalSyncLock.Release(); }
                }

                if (configurations.Count == 0)
                {
                    _logger.LogWarning("ClientsSyncWorker.DoWork -> No se encontraron configuraciones válidas");
                }
            }
            catch (OperationCanceledException) when (_cts.IsCancellationRequested)
            {
                // Expected during shutdown
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "ClientsSyncWorker.DoWork -> EXCEPCIÓN: {Message}", ex.Message);
            }
            finally
            {
                _executionLock.Release();
            }
        }

        internal async Task sync(IServiceScope scope, int IdContribuyente)
        {
            int totalSincronizados = 0;
            int totalInserts = 0;
            int totalUpdates = 0;
            try
            {
                var fechaSincronizacionRepository = scope.ServiceProvider.GetRequiredService<IFechaSincronizacionRepository>();
                var apiClientsRepository = scope.ServiceProvider.GetRequiredService<IClientsRepository>();
                var localReceptorRepository = scope.ServiceProvider.GetRequiredService<IReceptorRepository>();

                // With no stored date, start 100 years back so the first run fetches every client.
                var lastClientSync = fechaSincronizacionRepository.GetLastClientSyncDate(IdContribuyente)
                    ?? DateTime.Now.AddYears(-100);
                // Re-request the 2 minutes before the stored cutoff so records stamped close to it
                // are fetched again.
                lastClientSync = lastClientSync.AddMinutes(-2);
           
                // Taken before paging, so changes made while pages are fetched fall after the next
                // cutoff and are picked up next time.
                var startProcessDate = DateTime.Now;

                // Only a null or empty page ends this loop; the page != -1 test is never false.
                for (int page = 1; page != -1; page++)
                {
                    var receptores = await apiClientsRepository.ListSync(lastClientSync, page);

                    if (receptores == null)
                    {
                        _logger.LogWarning("ClientsSyncWorker.sync -> API retornó NULL. Page: {Page}, IdContribuyente: {IdContribuyente}", page, IdContribuyente);
                        break;
                    }

                    if (receptores.Count > 0)
                    {
                        var (inserts, updates) = localReceptorRepository.SaveClients(receptores);
                        totalSincronizados += receptores.Count;
                        totalInserts += inserts;
                        totalUpdates += updates;
                    }
                    else
                    {
                        break;
                    }
                }

                // Advance the cutoff only when something arrived, or on a first run (the 100-year
                // fallback is before 1950) so the fallback is not used again. An exception skips
                // this, so the next run repeats the same window.
                if (totalSincronizados > 0 || lastClientSync.Year < 1950)
                {
                    fechaSincronizacionRepository.UpdateLastClientSyncDate(IdContribuyente, startProcessDate);
                    _logger.LogInformation("ClientsSyncWorker.sync -> IdContribuyente: {IdContribuyente}. Total: {Total} (Ins: {Inserts}, Upd: {Updates})",IdContribuyente, totalSincronizados, totalInserts, totalUpdates);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "ClientsSyncWorker.sync -> EXCEPCIÓN para IdContribuyente: {IdContribuyente}. Error: {Message}", IdContribuyente, ex.Message);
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
