using ERP_Service.API_Auth.Interfaces;
using ERP_Service.Helpers.Interfaces;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using ERP_Service.Workers.Interface;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ERP_Service.Workers
{
    /// <summary>
    /// Worker de sincronización de Presentación de Producto.
    ///   - Scope temporal para leer configuraciones (no bloquea)
    ///   - AcquireAsync + CreateScope + sync + finally Release por contribuyente
    /// </summary>
    public class PresentacionProductoSyncWorker : IHostedService, IDisposable
    {
        private readonly ILogger<PresentacionProductoSyncWorker> _logger;
        private readonly IServiceScopeFactory _scopeFactory;
        private readonly ISyncLockService _globalSyncLock;
        private Timer _timer = null;
        private readonly SemaphoreSlim _executionLock = new SemaphoreSlim(1, 1);
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();

        public PresentacionProductoSyncWorker(
            IServiceScopeFactory scopeFactory,
            ILogger<PresentacionProductoSyncWorker> logger,
            ISyncLockService globalSyncLock)
        {
            _scopeFactory = scopeFactory;
            _logger = logger;
            _globalSyncLock = globalSyncLock;
        }

        public Task StartAsync(CancellationToken cancellationToken)
        {
            try
            {
                // Delay inicial de 20s, luego cada 5 minutos
                _timer = new Timer(async o => await DoWork(o), null,
                    TimeSpan.FromSeconds(20), TimeSpan.FromMinutes(5));
            }
            catch (Exception ex)
            {
                _logger.LogError("PresentacionProductoSyncWorker-> StartAsync " + ex.Message);
            }

            return Task.CompletedTask;
        }

        public async Task StopAsync(CancellationToken cancellationToken)
        {
            // Cancel first so a callback waiting on the global lock aborts and new ticks return at
            // the first check.
            _cts.Cancel();
            // Stops further ticks. The timer itself is disposed in Dispose.
            _timer?.Change(Timeout.Infinite, 0);

            using var linked = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            linked.CancelAfter(TimeSpan.FromSeconds(30));

            try
            {
                // Taking and immediately releasing the lock only confirms an in-flight callback
                // has finished. The wait ends at 30 s or when the host token fires, whichever
                // comes first.
                await _executionLock.WaitAsync(linked.Token);
                _executionLock.Release();
            }
            catch (OperationCanceledException)
            {
                _logger.LogWarning("PresentacionProductoSyncWorker.StopAsync -> Timeout esperando que el callback en curso termine.");
            }
        }

        private async Task DoWork(object? state)
        {
            if (_cts.IsCancellationRequested) return;
            // Non-blocking try: if the previous tick is still running, this tick is dropped rather
            // than queued, so runs of this worker never overlap.
            if (!_executionLock.Wait(0)) return;

            try
            {
                // Paso 1: Obtener configuraciones en scope temporal (sin tomar el lock global)
                List<ConfiguracionServicio> configurations;
                // Read in a short-lived scope without the global lock, so this read neither waits
                // for nor delays other syncs.
                using (var configScope = _scopeFactory.CreateScope())
                {
                    var configuracionServicioRepository = configScope.ServiceProvider
                        .GetRequiredService<IConfiguracionServicioRepository>();
                    configurations = configuracionServicioRepository.GetValidConfigurations();
                }

                // Paso 2: Por cada configuración — AcquireAsync fuera + CreateScope interno + finally Release
                foreach (var config in configurations)
                {
                    // Acquired outside the try so Release runs only after a successful acquire. A
                    // cancelled wait throws straight to the outer handler filtered on _cts.
                    await _globalSyncLock.AcquireAsync(_cts.Token);
                    try
                    {
                        // A fresh scope per taxpayer, so scoped services resolved here are not
                        // shared between taxpayers.
                        using var scope = _scopeFactory.CreateScope();
                        var authenticate = scope.ServiceProvider.GetRequiredService<IAuthenticate>();
                        var presentacionSync = scope.ServiceProvider.GetRequiredService<IPresentacionProductoSync>();

                        if (!await authenticate.IsUserLoggedIn(config.IdContribuyente))
                        {
                            if (!await authenticate.Login(config.IdContribuyente))
                            {
                                _logger.LogWarning("PresentacionProductoSyncWorker-> No se pudo Iniciar sesión para el contribuyente " + config.IdContribuyente);
                                // continue still runs the finally block, so the global lock is
                                // released for taxpayers that could not sign in too.
                                continue;
                            }
                        }

                        await presentacionSync.sync(config.IdContribuyente);
                    }
                    catch (Exception ex)
                    {
                        // Caught per taxpayer so one failure does not stop the remaining
                        // configurations.
                        _logger.LogError(ex, "PresentacionProductoSyncWorker.DoWork -> EXCEPCIÓN para IdContribuyente: {IdContribuyente}: {Message}",
                            config.IdContribuyente, ex.Message);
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
                _logger.LogError(ex, "PresentacionProductoSyncWorker DoWork -> {Message}", ex.Message);
            }
            finally
            {
                _executionLock.Release();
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
