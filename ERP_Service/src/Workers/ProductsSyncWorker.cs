using ERP_Service.API_Auth.Interfaces;
using ERP_Service.API_Repositories.Interfaces;
using ERP_Service.Helpers.Interfaces;
using ERP_Service.Repositories.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace ERP_Service.Workers
{
    /// <summary>
    /// Hosted worker with two timers, a minute sync and an hourly wider re-check, that share one
    /// lock so only one of them runs at a time in this instance.
    /// </summary>
    public class ProductsSyncWorker : IHostedService, IDisposable
    {
        private readonly ILogger<ProductsSyncWorker> _logger;
        private Timer? _timer = null;
        private Timer? _hourTimer;
        private readonly IServiceScopeFactory _scopeFactory;
        private readonly SemaphoreSlim _syncLock = new SemaphoreSlim(1, 1);
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        private readonly ISyncLockService _globalSyncLock;

        public ProductsSyncWorker(IServiceScopeFactory scopeFactory, ILogger<ProductsSyncWorker> logger, ISyncLockService globalSyncLock)
        {
            _scopeFactory = scopeFactory;
            _logger = logger;
            _globalSyncLock = globalSyncLock;
        }

        public Task StartAsync(CancellationToken stoppingToken)
        {
            try
            {
                // The first minute run fires 10 seconds after start, and the hourly run first
                // fires one hour after start. Ticks land on thread-pool threads and can arrive
                // while a run is still going, so the lock in the Safe wrappers is what serialises
                // them.
                _timer = new Timer(async _ => await SafeDoWork(), null, TimeSpan.FromSeconds(10), TimeSpan.FromMinutes(1));
                _hourTimer = new Timer(async _ => await SafeSyncEveryHour(), null, TimeSpan.FromHours(1), TimeSpan.FromHours(1));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "ProductsSyncWorker-> StartAsync " + ex.Message, ex);
            }

            return Task.CompletedTask;
        }

        public async Task StopAsync(CancellationToken cancellationToken)
        {
            // Cancelling first makes any tick that is already queued return at its first check
            // instead of starting a new sync.
            _cts.Cancel();
            _timer?.Change(Timeout.Infinite, 0);
            _hourTimer?.Change(Timeout.Infinite, 0);

            // Esperar hasta que el mutex no esté tomado (con timeout general)
            using var linked = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            linked.CancelAfter(TimeSpan.FromSeconds(30));
            try
            {
                // Getting the lock proves no run is in progress. It is released at once because it
                // is only used as a signal here, and the wait gives up after 30 seconds or when
                // the host token fires.
                await _syncLock.WaitAsync(linked.Token);
                _syncLock.Release();
            }
            catch (OperationCanceledException)
            {
                _logger.LogWarning("ProductsSyncWorker.StopAsync -> Timeout esperando que el callback en curso termine.");
            }
        }

        private async Task SafeDoWork()
        {
            if (_cts.IsCancellationRequested) return;

            // Wait(0) never blocks. A tick that finds a run in progress is dropped, not queued, so
            // the next chance is the following tick.
            if (!_syncLock.Wait(0))
            {
                _logger.LogInformation("DoWork saltado porque ya hay una sincronización en curso.");
                return;
            }
            try
            {
                await DoWork();
            }
            finally
            {
                _syncLock.Release();
            }
        }

        private async Task SafeSyncEveryHour()
        {
            if (_cts.IsCancellationRequested) return;

            // Same lock as the minute run, so an hourly tick that lands during a minute run is
            // lost until the next hour.
            if (!_syncLock.Wait(0))
            {
                _logger.LogInformation("SyncEveryHour saltado porque DoWork está ejecutándose.");
                return;
            }
            try
            {
                await SyncEveryHour();
            }
            finally
            {
                _syncLock.Release();
            }
        }
        private async Task DoWork()
        {
            try
            {
                List<Model.ConfiguracionServicio> configurations;
                // This scope is disposed before the loop, and each configuration gets its own
                // scope below, so scoped services are never shared between taxpayers.
                using (var configScope = _scopeFactory.CreateScope())
                {
                    var configuracionServicioRepository = configScope.ServiceProvider.GetRequiredService<IConfiguracionServicioRepository>();
                    configurations = configuracionServicioRepository.GetValidConfigurations();
                }

                _logger.LogInformation("ProductsSyncWorker.DoWork -> {Count} configuraciones encontradas", configurations.Count);

                foreach (var config in configurations)
                {
                    // The service-wide lock is taken once per configuration, not once per run. If
                    // shutdown cancels the wait it throws before the try, so Release is not called
                    // for a lock it never got, and the outer filter ends the loop quietly.
                    await _globalSyncLock.AcquireAsync(_cts.Token);
                    try
                    {
                        using var scope = _scopeFactory.CreateScope();
                        var authenticate = scope.ServiceProvider.GetRequiredService<IAuthenticate>();
                        var fechaSincronizacionRepository = scope.ServiceProvider.GetRequiredService<IFechaSincronizacionRepository>();

                        if (!await authenticate.IsUserLoggedIn(config.IdContribuyente))
                        {
                            if (!await authenticate.Login(config.IdContribuyente))
                            {
                                _logger.LogWarning("ProductsSyncWorker.DoWork -> FALLO LOGIN - No se pudo iniciar sesión para IdContribuyente: {IdContribuyente}",
                                    config.IdContribuyente);
                                // Skips only this configuration; the finally below still releases
                                // the global lock.
                                continue;
                            }
                        }

                        // Obtener FechaSincBd desde la BD
                        DateTime? lastProductSyncFromDB = fechaSincronizacionRepository.GetLastProductSyncDate(config.IdContribuyente);
                        // On the first run the window starts 100 years back, so the whole catalog
                        // is requested.
                        DateTime lastProductSync = lastProductSyncFromDB ?? DateTime.Now.AddYears(-100);
                        // Two minutes of overlap with the stored mark, e.g. a stored 10:00:00
                        // queries from 09:58:00, so changes made around the previous run are
                        // fetched again.
                        lastProductSync = lastProductSync.AddMinutes(-2);

                        _logger.LogInformation("ProductsSyncWorker.DoWork -> IdContribuyente: {IdContribuyente}, IdSucursal: {IdSucursal}, FechaSyncBD: {FechaBD}, FechaSyncUsada: {FechaUsada:yyyy-MM-dd HH:mm:ss}",
                            config.IdContribuyente, config.IdSucursal, lastProductSyncFromDB?.ToString("yyyy-MM-dd HH:mm:ss") ?? "NULL (primera vez)", lastProductSync);

                        await sync(scope, config.IdContribuyente, lastProductSync,config.IdSucursal);
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "ProductsSyncWorker.DoWork -> EXCEPCIÓN para IdContribuyente: {IdContribuyente}: {Message}",
                            config.IdContribuyente, ex.Message);
                    }
                    finally
                    {
                        _globalSyncLock.Release();
                    }
                }

                if (configurations.Count == 0)
                {
                    _logger.LogWarning("ProductsSyncWorker.DoWork -> No se encontraron configuraciones válidas. Verifique que existan registros en ConfiguracionServicio con CodigoAcceso no vacío");
                }
            }
            catch (OperationCanceledException) when (_cts.IsCancellationRequested) { }
            catch (Exception ex)
            {
                _logger.LogError(ex, "ProductsSyncWorker.DoWork -> EXCEPCIÓN: {Message}", ex.Message);
            }
        }
        private async Task SyncEveryHour()
        {
            try
            {
                List<Model.ConfiguracionServicio> configurations;
                using (var configScope = _scopeFactory.CreateScope())
                {
                    var configuracionServicioRepository = configScope.ServiceProvider.GetRequiredService<IConfiguracionServicioRepository>();
                    configurations = configuracionServicioRepository.GetValidConfigurations();
                }

                _logger.LogInformation("ProductsSyncWorker.SyncEveryHour -> {Count} configuraciones encontradas", configurations.Count);

                foreach (var config in configurations)
                {
                    await _globalSyncLock.AcquireAsync(_cts.Token);
                    try
                    {
                        using var scope = _scopeFactory.CreateScope();
                        var authenticate = scope.ServiceProvider.GetRequiredService<IAuthenticate>();
                        var fechaSincronizacionRepository = scope.ServiceProvider.GetRequiredService<IFechaSincronizacionRepository>();

                        if (!await authenticate.IsUserLoggedIn(config.IdContribuyente))
                        {
                            if (!await authenticate.Login(config.IdContribuyente))
                            {
                                _logger.LogWarning("ProductsSyncWorker.SyncEveryHour -> FALLO LOGIN para IdContribuyente: {IdContribuyente}", config.IdContribuyente);
                                continue;
                            }
                        }

                        // Obtener FechaSincBd desde la BD
                        DateTime? lastProductSyncFromDB = fechaSincronizacionRepository.GetLastProductSyncDate(config.IdContribuyente);
                        DateTime lastProductSync = lastProductSyncFromDB ?? DateTime.Now.AddYears(-100);
                        // The hourly pass widens the overlap to one hour, e.g. a stored 10:00
                        // queries from 09:00.
                        lastProductSync = lastProductSync.AddHours(-1);

                        _logger.LogInformation("ProductsSyncWorker.SyncEveryHour -> IdContribuyente: {IdContribuyente}, IdSucursal: {IdSucursal}, FechaSyncBD: {FechaBD}, FechaSyncUsada: {FechaUsada:yyyy-MM-dd HH:mm:ss}",
                            config.IdContribuyente, config.IdSucursal, lastProductSyncFromDB?.ToString("yyyy-MM-dd HH:mm:ss") ?? "NULL (primera vez)", lastProductSync);

                        await sync(scope, config.IdContribuyente, lastProductSync, config.IdSucursal);
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "ProductsSyncWorker.SyncEveryHour -> EXCEPCIÓN para IdContribuyente: {IdContribuyente}: {Message}",
                            config.IdContribuyente, ex.Message);
                    }
                    finally
                    {
                        _globalSyncLock.Release();
                    }
                }

                if (configurations.Count == 0)
                {
                    _logger.LogWarning("ProductsSyncWorker.SyncEveryHour -> No se encontraron configuraciones válidas");
                }
            }
            catch (OperationCanceledException) when (_cts.IsCancellationRequested) { }
            catch (Exception ex)
            {
                _logger.LogError(ex, "ProductsSyncWorker.SyncEveryHour -> EXCEPCIÓN: {Message}", ex.Message);
            }
        }

        internal async Task sync(IServiceScope scope, int IdContribuyente, DateTime lastProductSync, string idSucursal)
        {
            string prodJson = string.Empty;
            int totalSincronizados = 0;
            int totalInserts = 0;
            int totalUpdates = 0;
            int totalPages = 0;

            try
            {
                var apiProductsRepository = scope.ServiceProvider.GetRequiredService<IProductsRepository>();
                var localProductRepository = scope.ServiceProvider.GetRequiredService<IProductRepository>();
                var fechaSincronizacionRepository = scope.ServiceProvider.GetRequiredService<IFechaSincronizacionRepository>();

                // Taken before the first page, so anything that changes while paging has a later
                // time than the mark saved at the end and is fetched on the next run.
                DateTime startProcessDate = DateTime.Now;

                _logger.LogInformation("ProductsSyncWorker.sync -> INICIO IdContribuyente: {IdContribuyente}, IdSucursal: {IdSucursal}, FechaDesde: {FechaDesde:yyyy-MM-dd HH:mm:ss}",
                    IdContribuyente, idSucursal, lastProductSync);

                int previousPageCount = 0;

                // The counter only goes up, so the loop ends only through a break or an exception.
                for (int page = 1; page != -1; page++)
                {

                    // Waits 200 ms between page requests; the first page is requested without
                    // delay.
                    if (page > 1) await Task.Delay(200);
                    var productos = await apiProductsRepository.ListSync(lastProductSync, page, idSucursal);

                    // A null page stops paging and leaves the sync mark as it was, so the next
                    // run covers the same window again.
                    if (productos == null)
                    {
                        _logger.LogWarning("ProductsSyncWorker.sync -> API retornó NULL. Page: {Page}, IdContribuyente: {IdContribuyente}",
                            page, IdContribuyente);
                        return;
                    }

                    // Counts every page that returned a non-null list, including the final empty
                    // one.
                    totalPages = page;

                    if (productos.Count > 0)
                    {
                        _logger.LogInformation("ProductsSyncWorker.sync -> IdContribuyente: {IdContribuyente}, Page: {Page}, ProductosRecibidos: {Count}",
                            IdContribuyente, page, productos.Count);

                        // Guardar JSON para debugging
                        prodJson = System.Text.Json.JsonSerializer.Serialize(productos);

                        var (inserts, updates) = localProductRepository.SaveProducts(productos);

                        totalSincronizados += productos.Count;
                        totalInserts += inserts;
                        totalUpdates += updates;

                        // Log de confirmación
                        if (inserts + updates < productos.Count)
                        {
                            _logger.LogWarning("ProductsSyncWorker.sync -> Discrepancia en Page {Page}: Recibidos={Recibidos}, Insertados={Inserts}, Actualizados={Updates}",
                                page, productos.Count, inserts, updates);
                        }

                        previousPageCount = productos.Count;
                        GC.Collect();
                    }
                    else
                    {
                        // An empty page right after a page of exactly 50 is requested once more
                        // after 500 ms. If the retry is non-empty it is saved and paging goes on;
                        // otherwise paging ends here.
                        if (previousPageCount == 50) // Asumiendo limit=50
                        {
                            _logger.LogWarning("ProductsSyncWorker.sync -> Page {Page} retornó 0 pero la anterior tenía 50. Reintentando...", page);
                            await Task.Delay(500);
                            productos = await apiProductsRepository.ListSync(lastProductSync, page, idSucursal);
                            if (productos != null && productos.Count > 0)
                            {
                                _logger.LogInformation("ProductsSyncWorker.sync -> Retry exitoso. Page: {Page}, ProductosRecibidos: {Count}", page, productos.Count);

                                prodJson = System.Text.Json.JsonSerializer.Serialize(productos);
                                var (inserts, updates) = localProductRepository.SaveProducts(productos);

                                totalSincronizados += productos.Count;
                                totalInserts += inserts;
                                totalUpdates += updates;

                                previousPageCount = productos.Count;
                                GC.Collect();
                                continue;
                            }
                        }
                        _logger.LogInformation("ProductsSyncWorker.sync -> IdContribuyente: {IdContribuyente}, Page: {Page} retornó 0 productos. Fin de sincronización.",
                            IdContribuyente, page);
                        break;
                    }
                }

                // Actualizar fecha de sincronización DESPUÉS de completar toda la sincronización
                if (totalSincronizados > 0 || lastProductSync.Year < 1950)
                {
                    // The mark moves only when products arrived, or on the first run (the fallback
                    // date falls before 1950), so an empty first run does not start over from 100
                    // years back. An empty regular run keeps the old mark, and an exception skips
                    // this line, so the next run covers the same window again.
                    fechaSincronizacionRepository.UpdateLastProductSyncDate(IdContribuyente, startProcessDate);

                }

                _logger.LogInformation("ProductsSyncWorker.sync -> FIN IdContribuyente: {IdContribuyente}, IdSucursal: {IdSucursal}, PáginasConsultadas: {Pages}, Total: {Total} (Ins: {Inserts}, Upd: {Updates}), FechaSyncUsada: {FechaDesde:yyyy-MM-dd HH:mm:ss}",
                    IdContribuyente, idSucursal, totalPages, totalSincronizados, totalInserts, totalUpdates, lastProductSync);

            }
            catch (Microsoft.EntityFrameworkCore.DbUpdateException dbEx)
            {
                // Lists each entity in the failed save by type name and state, with the full
                // exception text, to find the record that broke the save.
                var entries = dbEx.Entries.Select(e => new { Type = e.Entity.GetType().Name, State = e.State.ToString() }).ToList();
                var fullDetails = dbEx.ToString();
                _logger.LogError(dbEx, "ProductsSyncWorker.sync -> ERROR DB para IdContribuyente: {IdContribuyente}, IdSucursal: {IdSucursal}. PáginasCompletadas: {Pages}, SincronizadosAntes: {Total}. Entradas con problema: {@Entries}\nDetalles completos:\n{FullDetails}",
                    IdContribuyente, idSucursal, totalPages, totalSincronizados, entries, fullDetails);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "ProductsSyncWorker.sync -> EXCEPCIÓN para IdContribuyente: {IdContribuyente}, IdSucursal: {IdSucursal}. PáginasCompletadas: {Pages}, SincronizadosAntes: {Total}. Error: {Message}. Último JSON: {Json}",
                    IdContribuyente, idSucursal, totalPages, totalSincronizados, ex.Message, prodJson.Length > 1000 ? prodJson.Substring(0, 1000) + "..." : prodJson);
            }
        }

        public void Dispose()
        {
            _timer?.Dispose();
            _hourTimer?.Dispose();
            _syncLock.Dispose();
            _cts.Dispose();
        }
    }
}
