/*
 * Runs a timed product sync. A timer fires at once and then every five minutes. Each tick walks
 * every configured taxpayer, signs in when needed, and copies changed products page by page into
 * the local store. The per-taxpayer cutoff is read before paging and written back afterwards, so
 * each run asks only for changes since the previous one.
 */
using ERP_Service.API_Auth.Interfaces;
using ERP_Service.Repositories.Interfaces;
using ERP_Service.API_Repositories.Interfaces;
using ERP_Service.API_Repositories;
using ERP_Service.Model;

namespace ERP_Service.Workers
{
    public class ProductsSyncWorker : IHostedService, IDisposable
    {
        private readonly ILogger<ProductsSyncWorker> _logger;
        private readonly IAuthenticate _authenticate;
        private readonly IConfiguracionServicioRepository _configuracionServicioRepository;
        private readonly IProductsRepository _apiProductsRepository;
        private readonly IProductRepository _localProductRepository;
        private readonly IFechaSincronizacionRepository _fechaSincronizacionRepository;
        private Timer _timer = null;
        private int _running = 0;
        /// <summary>
        /// Each dependency comes from its own new scope, created once here, so the same instances
        /// serve every tick for the worker's whole lifetime.
        /// </summary>
        public ProductsSyncWorker(IServiceScopeFactory scopeFactory, ILogger<ProductsSyncWorker> logger)
        {
            _authenticate = scopeFactory.CreateScope().ServiceProvider.GetRequiredService<IAuthenticate>();
            _configuracionServicioRepository = scopeFactory.CreateScope().ServiceProvider.GetRequiredService<IConfiguracionServicioRepository>();
            _apiProductsRepository = scopeFactory.CreateScope().ServiceProvider.GetRequiredService<IProductsRepository>();
            _localProductRepository = scopeFactory.CreateScope().ServiceProvider.GetRequiredService<IProductRepository>();
            _fechaSincronizacionRepository = scopeFactory.CreateScope().ServiceProvider.GetRequiredService<IFechaSincronizacionRepository>();
            _logger = logger;
        }

        public Task StartAsync(CancellationToken stoppingToken)
        {
            // A due time of zero makes the first sync start right away, and the period then
            // repeats it every five minutes.
            _timer = new Timer(async (o) => await DoWork(o), null, TimeSpan.Zero, TimeSpan.FromMinutes(5));
            return Task.CompletedTask;
        }

        public Task StopAsync(CancellationToken cancellationToken)
        {
            // Setting the due time to Infinite stops further ticks without disposing the timer; a
            // tick already running is not cancelled.
            _timer?.Change(Timeout.Infinite, 0);
            return Task.CompletedTask;
        }

        private async Task DoWork(object? state)
        {
            // A tick that fires while the previous one is still running is skipped.
            if (Interlocked.Exchange(ref _running, 1) == 1) return;
            try
            {
                List<Model.ConfiguracionServicio> configurations = _configuracionServicioRepository.GetConfigurations();
                foreach (ConfiguracionServicio config in configurations)
                {
                    // A failed login is logged and the loop moves on to the next taxpayer, so one
                    // failed sign-in does not block the others.
                    if (!_authenticate.IsUserLoggedIn(config.IdContribuyente))
                    {
                        var logged = await _authenticate.Login(config.IdContribuyente);
                        if (!logged)
                        {
                            _logger.LogError("ProductsSyncWorker-> No se pudo Iniciar sesión para el contribuyente " + config.IdContribuyente);
                            continue;
                        }
                    }
                    await sync(config.IdContribuyente);
                }
            }
            catch (Exception ex)
            {
                // This is reached only by failures outside sync, such as reading configurations or
                // logging in, and it ends the rest of this tick's taxpayer loop.
                _logger.LogError(ex, "{Message}", ex.Message);
            }
            finally
            {
                Interlocked.Exchange(ref _running, 0);
            }
        }

        private async Task sync(int IdContribuyente)
        {
            try
            {
                var syncStart = DateTime.Now;
                var productLastSync = _fechaSincronizacionRepository.GetLastProductSyncDate(IdContribuyente);
                // With no stored date the cutoff falls a hundred years back, so a taxpayer that
                // was never synced receives every product.
                DateTime lastProductSync = productLastSync ?? DateTime.Now.AddYears(-100);
                // The page != -1 condition never ends the loop; it stops only at the break on the
                // first empty page or on an exception.
                for (var page = 1; page != -1; page++)
                {
                    List<Producto> productos = await _apiProductsRepository.ListSync(lastProductSync, page);
                    if (productos.Count > 0)
                    {
                        _localProductRepository.SaveProducts(productos);
                        _logger.LogInformation($"{productos.Count} Productos sincronizados. Page {page}.");
                    }
                    else
                    {
                        break;
                    }
                }
                // This runs only when every page was saved, so the next run's cutoff is the
                // moment this attempt started.
                _fechaSincronizacionRepository.UpdateLastProductSyncDate(IdContribuyente, syncStart);
            }
            catch(Exception e)
            {
                _logger.LogError("ProductsSyncWorker -> " + e.Message);
            }
        }

        public void Dispose()
        {
            _timer?.Dispose();
        }
    }
}
