/*
 * Runs a periodic background sync that, for every valid service configuration, ensures a login for
 * its taxpayer and then pulls several catalogs page by page into local storage. A timer fires
 * DoWork, which creates one DI scope per taxpayer and hands its provider to Sync. Sync calls
 * SyncCatalog once per catalog, passing the stored date and the repository delegates for listing,
 * saving and recording. A local semaphore keeps ticks from overlapping, and the injected global
 * lock is held around each taxpayer's work. StopAsync relies on that semaphore to wait for an
 * in-flight run.
 */
using ERP_Service.API_Auth.Interfaces;
using ERP_Service.API_Repositories.Interfaces;
using ERP_Service.Helpers.Interfaces;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace ERP_Service.Workers
{
    /// <summary>
    /// Worker de sincronización de usuarios y sus catálogos: contribuyentes (con sus actividades),
    /// actividades económicas, usuarios (con sus accesos), tipos de precio y origen de documentos.
    /// Cada catálogo pagina la API desde su propia fecha en FechaSincronizacion y, al terminar,
    /// guarda la fecha tomada antes de consultar.
    /// </summary>
    public class UsersSyncWorker : IHostedService, IDisposable
    {
        private readonly ILogger<UsersSyncWorker> _logger;
        private readonly IServiceScopeFactory _scopeFactory;
        /// <summary>
        /// Acquired per taxpayer inside DoWork and released in its finally block, so it is held
        /// only while one taxpayer is being synced.
        /// </summary>
        private readonly ISyncLockService _globalSyncLock;
        private Timer _timer = null;
        /// <summary>
        /// Held for the whole of a DoWork run; StopAsync waits on it to learn when a running pass
        /// has ended.
        /// </summary>
        private readonly SemaphoreSlim _executionLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Cancelled by StopAsync so that queued ticks return at once and a pending wait on the
        /// global lock is abandoned.
        /// </summary>
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();

        public UsersSyncWorker(IServiceScopeFactory scopeFactory, ILogger<UsersSyncWorker> logger, ISyncLockService globalSyncLock)
        {
            _scopeFactory = scopeFactory;
            _logger = logger;
            _globalSyncLock = globalSyncLock;
        }

        public Task StartAsync(CancellationToken cancellationToken)
        {
            // Delay inicial de 15s, luego cada 5 minutos
            _timer = new Timer(async o => await DoWork(), null, TimeSpan.FromSeconds(15), TimeSpan.FromMinutes(5));
            return Task.CompletedTask;
        }

        public async Task StopAsync(CancellationToken cancellationToken)
        {
            // Cancellation comes before stopping the timer, so a tick that is already dispatched
            // sees the flag in DoWork and does nothing.
            _cts.Cancel();
            _timer?.Change(Timeout.Infinite, 0);
            using var linked = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            linked.CancelAfter(TimeSpan.FromSeconds(30));
            try
            {
                // Taking and immediately releasing the semaphore only proves that no run is
                // active. The wait gives up after 30 seconds or when the host's token fires,
                // whichever comes first.
                await _executionLock.WaitAsync(linked.Token);
                _executionLock.Release();
            }
            catch (OperationCanceledException)
            {
                _logger.LogWarning("UsersSyncWorker.StopAsync -> Timeout esperando que el callback en curso termine.");
            }
        }

        private async Task DoWork()
        {
            if (_cts.IsCancellationRequested) return;
            // A zero timeout makes this non-blocking. If the previous five-minute pass is still
            // running, this tick is skipped rather than queued.
            if (!_executionLock.Wait(0)) return;
            try
            {
                List<ConfiguracionServicio> configurations;
                // The configuration scope is disposed before the loop; each taxpayer later gets
                // its own scope, so scoped services are not shared between taxpayers.
                using (var configScope = _scopeFactory.CreateScope())
                {
                    configurations = configScope.ServiceProvider.GetRequiredService<IConfiguracionServicioRepository>().GetValidConfigurations();
                }

                foreach (var config in configurations)
                {
                    // This sits outside the try, so a cancelled acquire never reaches the Release
                    // in the finally block. The OperationCanceledException instead goes to the
                    // outer filtered catch.
                    await _globalSyncLock.AcquireAsync(_cts.Token);
                    try
                    {
                        using var scope = _scopeFactory.CreateScope();
                        var authenticate = scope.ServiceProvider.GetRequiredService<IAuthenticate>();
                        // Login is attempted only when no session exists. Only when both checks
                        // fail is the taxpayer skipped; continue still runs the finally block and
                        // frees the global lock.
                        if (!await authenticate.IsUserLoggedIn(config.IdContribuyente)
                            && !await authenticate.Login(config.IdContribuyente))
                        {
                            _logger.LogWarning("UsersSyncWorker-> No se pudo Iniciar sesión para el contribuyente " + config.IdContribuyente);
                            continue;
                        }
                        await Sync(scope.ServiceProvider, config.IdContribuyente);
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "UsersSyncWorker.DoWork -> EXCEPCIÓN para IdContribuyente: {IdContribuyente}: {Message}", config.IdContribuyente, ex.Message);
                    }
                    finally
                    {
                        _globalSyncLock.Release();
                    }
                }
            }
            catch (OperationCanceledException) when (_cts.IsCancellationRequested) { }
            catch (Exception ex)
            {
                _logger.LogError(ex, "UsersSyncWorker DoWork -> {Message}", ex.Message);
            }
            finally
            {
                _executionLock.Release();
            }
        }

        /// <summary>
        /// Sincroniza cada catálogo del contribuyente con la sesión ya iniciada. Los contribuyentes
        /// van primero porque usuarios y accesos los referencian. Un catálogo que falla se registra
        /// y conserva su fecha, sin detener a los demás.
        /// </summary>
        public async Task Sync(IServiceProvider services, int IdContribuyente)
        {
            // One date repository from this scope serves both the reads passed as lastSync and the
            // writes done by each markSync lambda.
            var fechas = services.GetRequiredService<IFechaSincronizacionRepository>();

            await SyncCatalog("Contribuyentes", IdContribuyente, fechas.GetLastContribuyenteSyncDate(IdContribuyente),
                services.GetRequiredService<IContribuyentesRepository>().ListSync,
                services.GetRequiredService<IContribuyenteRepository>().Save,
                date => fechas.UpdateLastContribuyenteSyncDate(IdContribuyente, date));

            await SyncCatalog("ActividadesEconomicas", IdContribuyente, fechas.GetLastActividadEconomicaSyncDate(IdContribuyente),
                services.GetRequiredService<IActividadEconomicasRepository>().ListSync,
                services.GetRequiredService<IActividadEconomicaRepository>().Save,
                date => fechas.UpdateLastActividadEconomicaSyncDate(IdContribuyente, date));

            await SyncCatalog("Usuarios", IdContribuyente, fechas.GetLastUserSyncDate(IdContribuyente),
                services.GetRequiredService<IUsuariosRepository>().ListSync,
                services.GetRequiredService<IUsuarioRepository>().SaveUsers,
                date => fechas.UpdateLastUserSyncDate(IdContribuyente, date));

            await SyncCatalog("TipoPrecios", IdContribuyente, fechas.GetLastTipoPrecioSyncDate(IdContribuyente),
                services.GetRequiredService<ITipoPreciosRepository>().ListSync,
                services.GetRequiredService<ITipoPrecioLocalRepository>().Save,
                date => fechas.UpdateLastTipoPrecioSyncDate(IdContribuyente, date));

            await SyncCatalog("OrigenDocumentos", IdContribuyente, fechas.GetLastOrigenDocumentoSyncDate(IdContribuyente),
                services.GetRequiredService<IOrigenDocumentosRepository>().ListSync,
                services.GetRequiredService<IOrigenDocumentoLocalRepository>().Save,
                date => fechas.UpdateLastOrigenDocumentoSyncDate(IdContribuyente, date));
        }

        private async Task SyncCatalog<T>(string name, int IdContribuyente, DateTime? lastSync,
            Func<DateTime, int, Task<List<T>>> listSync, Action<List<T>> save, Action<DateTime> markSync)
        {
            try
            {
                // The time is captured before the first page is requested, so records changed
                // while paging are newer than the saved date and are fetched again on the next
                // pass.
                var startDate = DateTime.Now;
                // A missing date means a full download from 100 years back, and any older stored
                // date is raised to that same bound. For example, a null lastSync yields now minus
                // 100 years.
                var fechaDesde = lastSync ?? DateTime.Now.AddYears(-100);
                fechaDesde = fechaDesde < DateTime.Now.AddYears(-100) ? DateTime.Now.AddYears(-100) : fechaDesde;

                // Pages start at 1 and stop at the first null or empty result. With replies of 50,
                // 50, 20 and then none, there are four requests, three saves, and then markSync.
                for (int page = 1; ; page++)
                {
                    var items = await listSync(fechaDesde, page);
                    if (items == null || items.Count == 0) break;
                    save(items);
                    _logger.LogInformation("UsersSyncWorker -> {Count} {Catalogo} sincronizados. Contribuyente {IdContribuyente}, Page {Page}.", items.Count, name, IdContribuyente, page);
                }

                // This is reached only if every page was saved. An exception skips it, so the
                // catalog keeps its old date and is retried from there on the next pass.
                markSync(startDate);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "UsersSyncWorker -> Error sincronizando {Catalogo} del contribuyente {IdContribuyente}: {Message}", name, IdContribuyente, ex.Message);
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
