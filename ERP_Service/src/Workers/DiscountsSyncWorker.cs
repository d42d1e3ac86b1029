using ERP_Service.API_Auth.Interfaces;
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
    /// Hosted service that every 4 minutes runs IDiscountsSync for each valid taxpayer
    /// configuration, logging in first when no session is active.
    /// </summary>
    public class DiscountsSyncWorker : IHostedService, IDisposable
    {
        private readonly ILogger<DiscountsSyncWorker> _logger;
        private readonly IServiceScopeFactory _scopeFactory;
        private readonly ISyncLockService _globalSyncLock;
        private Timer _timer = null;
        private readonly SemaphoreSlim _executionLock = new SemaphoreSlim(1, 1);
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();

        public DiscountsSyncWorker(IServiceScopeFactory scopeFactory, ILogger<DiscountsSyncWorker> logger, ISyncLockService globalSyncLock)
        {
            _scopeFactory = scopeFactory;
            _logger = logger;
            _globalSyncLock = globalSyncLock;
        }

        public Task StartAsync(CancellationToken cancellationToken)
        {
            try
            {
                // First pass 15 seconds after start, then every 4 minutes. DoWork catches
                // everything because the async timer callback cannot pass exceptions back.
                _timer = new Timer(async (o) => await DoWork(o), null, TimeSpan.FromSeconds(15), TimeSpan.FromMinutes(4));
            }
            catch (Exception ex)
            {
                _logger.LogError("DiscountsSyncWorker-> StartAsync " + ex.Message);
            }

            return Task.CompletedTask;
        }

        public async Task StopAsync(CancellationToken cancellationToken)
        {
            _cts.Cancel();
            _timer?.Change(Timeout.Infinite, 0);
            using var linked = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            try
            {
                linked.CancelAfter(TimeSpan.FromSeconds(30));
                // Blocks until a running pass ends; gives up after 30 seconds or when the host
                // token fires.
                await _executionLock.WaitAsync(linked.Token);
                _executionLock.Release();
            }
            catch (OperationCanceledException)
            {
                _logger.LogWarning("DiscountsSyncWorker.StopAsync -> Timeout esperando que el callback en curso termine.");
            }
        }

        private async Task DoWork(object state)
        {
            if (_cts.IsCancellationRequested)
            {
                return;
            }

            // A tick arriving while the previous pass still runs is dropped, not queued.
            if (!_executionLock.Wait(0))
            {
                return;
            }

            try
            {
                List<ConfiguracionServicio> configurations = new List<ConfiguracionServicio>();

                using (var configScope = _scopeFactory.CreateScope())
                {
                    var configuracionServicioRepository = configScope.ServiceProvider.GetRequiredService<IConfiguracionServicioRepository>();
                    configurations = configuracionServicioRepository.GetValidConfigurations();
                }

                foreach (var config in configurations)
                {
                    // Taken outside the try so a cancelled wait skips the Release below; the
                    // cancellation ends the pass through the filtered catch.
                    await _globalSyncLock.AcquireAsync(_cts.Token);
                    try
                    {
                        using var scope = _scopeFactory.CreateScope();
                        var authenticate = scope.ServiceProvider.GetRequiredService<IAuthenticate>();
                        // Resolved from the per-taxpayer scope, so the repositories it uses live
                        // only for this taxpayer.
                        var discountSync = scope.ServiceProvider.GetRequiredService<IDiscountsSync>();

                        if (!await authenticate.IsUserLoggedIn(config.IdContribuyente))
                        {
                            if (!await authenticate.Login(config.IdContribuyente))
                            {
                                _logger.LogWarning("DiscountsSyncWorker-> No se pudo Iniciar sesión para IdContribuyente " + config.IdContribuyente);
                                // The finally still releases the global lock on this path.
                                continue;
                            }
                        }

                        await discountSync.sync(config.IdContribuyente);
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "DiscountsSyncWorker.DoWork -> EXCEPCIÓN para IdContribuyente: {IdContribuyente}: {Message}", config.IdContribuyente, ex.Message);
                    }
                    finally { _globalSyncLock.Release(); }
                }
            }
            catch (OperationCanceledException) when (_cts.IsCancellationRequested)
            {
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "DiscountsSyncWorker DoWork -> {Message}", ex.Message);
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
