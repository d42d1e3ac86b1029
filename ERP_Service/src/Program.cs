/*
 * Starts the local service as one process per machine, guarded by a named global mutex. It loads
 * tax rates into static LocalResources and configures Serilog, JWT bearer authentication, the
 * MySQL AppDbContext, scoped repositories, and the sync and updater hosted services. Before
 * serving, it makes sure a certificate is installed, opens firewall ports and brings the database
 * schema up to date. Hosted services only start inside app.Run, so every pending migration is
 * applied before any worker touches the database. If anything fails before Run, Main returns or
 * throws and the service never listens.
 */
using ERP_Frontend.Shared.Auth;
using ERP_Frontend.Shared.Http;
using ERP_Frontend.Shared.Http.Interfaces;
using ERP_Frontend.Shared.Repositories;
using ERP_Frontend.Shared.Repositories.Interfaces;
using ERP_Frontend.Shared.Utilities;
using ERP_Frontend.Shared.Utilities.Interfaces;
using ERP_Service.API_Auth;
using ERP_Service.API_Auth.Interfaces;
using ERP_Service.API_Repositories;
using ERP_Service.API_Repositories.Interfaces;
using ERP_Service.Certificado;
using ERP_Service.Helpers;
using ERP_Service.Helpers.Interfaces;
using ERP_Service.Model;
using ERP_Service.Repositories;
using ERP_Service.Repositories.Interfaces;
using ERP_Service.SignalR;
using ERP_Service.UpdaterLogic.Singleton;
using ERP_Service.UpdaterLogic.Workers;
using ERP_Service.Workers;
using ERP_Service.Workers.Interface;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using PrintIt.Core;
using Serilog;
using Serilog.Events;
using Serilog.Sinks.SystemConsole.Themes;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Everything runs in Main. State shared with other code goes through the static LocalResources
/// fields and Serilog's static Log.Logger.
/// </summary>
internal class Program
{
    /// <summary>
    /// Main owns the mutex for the whole process lifetime, and the outer finally disposes it on
    /// every exit path.
    /// </summary>
    private static async Task Main(string[] args)
    {
        // =================================================================
        //  PROTECCIÓN CONTRA MÚLTIPLES INSTANCIAS (Singleton)
        // =================================================================
        using var mutex = new System.Threading.Mutex(false, "Global\\ERP_Service_SingleInstance");
        // With the Global\ prefix the name is visible across all sessions on the machine. WaitOne
        // throws AbandonedMutexException when the previous owner died holding it, but the caller
        // still acquires ownership, so continuing is correct.
        try
        {
            // A second process waits up to 5 seconds and, if it still cannot acquire the mutex,
            // ends with exit code 1.
            bool isAcquired = mutex.WaitOne(TimeSpan.FromSeconds(5), false);
            if (!isAcquired)
            {
                Console.WriteLine("[ERP Service] Otra instancia ya está en ejecución. Mutex 'Global\\ERP_Service_SingleInstance' no disponible. Terminando proceso.");
                Environment.Exit(1);
                return;
            }
        }
        catch (AbandonedMutexException)
        {
            // El mutex fue abandonado por una instancia que terminó sin liberarlo
            Console.WriteLine("[ERP Service] Mutex abandonado detectado (instancia anterior terminó inesperadamente). Continuando como instancia principal.");
        }

        //  CONFIGURACIÓN INICIAL
        string MyAllowSpecificOrigins = "_myAllowSpecificOrigins";

        //// Capturar excepciones que producen crashes sin stack trace
        AppDomain.CurrentDomain.UnhandledException += (sender, eventArgs) =>
        {
            // If the thrown object is not an Exception, the as cast yields null and only the
            // message is logged.
            Exception ex = eventArgs.ExceptionObject as Exception;
            // This handler is registered before Log.Logger is configured, so a crash before that
            // assignment goes to Serilog's default silent logger and is lost.
            Log.Fatal(ex, "❌ EXCEPCIÓN NO CAPTURADA en AppDomain. IsTerminating: {IsTerminating}", eventArgs.IsTerminating);
            // Flushing here gets the fatal entry into the file before a terminating exception
            // kills the process.
            Log.CloseAndFlush();
        };

        // This event fires only when a faulted task is garbage-collected without anyone reading
        // its exception, so the timing depends on the GC.
        TaskScheduler.UnobservedTaskException += (sender, eventArgs) =>
        {
            // The null-conditional with ?? 0 logs a count of 0 if Exception is null.
            Log.Fatal(eventArgs.Exception, "❌ EXCEPCIÓN DE TAREA NO OBSERVADA. Se encontraron {ExceptionCount} excepciones internas",
                eventArgs.Exception?.InnerExceptions.Count ?? 0);
            eventArgs.SetObserved(); // Marca como observada para evitar crash
        };

        try
        {

            // A Windows service starts with the system directory as its working directory, so the
            // content root is moved to the executable's folder to find appsettings. Null keeps the
            // default root.
            var options = new WebApplicationOptions
            {
                Args = args,
                ContentRootPath = Microsoft.Extensions.Hosting.WindowsServices.WindowsServiceHelpers.IsWindowsService()
                        ? AppContext.BaseDirectory
                        : null
            };

            // The production settings file added next is non-optional, so startup throws if it is
            // missing beside the content root.
            var builder = WebApplication.CreateBuilder(options);

            // Cargar appsettings.Production.json
            builder.Configuration.AddJsonFile("appsettings.Production.json", optional: false, reloadOnChange: true);

            // Tarifas de impuesto (LocalResources) que leen ProductExtensions y los detalles de documento
            LocalResources.tarifaImpuesto = System.Text.Json.JsonSerializer.Deserialize<List<ERP_Frontend.Shared.DTOs.TarifaImpuestoDTO>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "tarifaImpuesto.json")));
            // ToDictionary throws on a duplicate IdTarifaImpuesto. A missing tarifaImpuesto.json
            // throws in ReadAllText, and a file containing JSON null leaves the list null so this
            // line fails.
            LocalResources.tarifaImpuestos = LocalResources.tarifaImpuesto.ToDictionary(x => x.IdTarifaImpuesto, x => x.Porcentaje);

            builder.Services.AddSingleton<IConfiguration>(builder.Configuration);

            // 🟢 CORS configurado como antes
            builder.Services.AddCors(d =>
            {
                d.AddPolicy(MyAllowSpecificOrigins, policy =>
                {
                    // Any origin, header and method is accepted. CORS forbids combining a wildcard
                    // origin with AllowCredentials, so this policy cannot be extended that way.
                    policy.AllowAnyOrigin()
                          .AllowAnyHeader()
                          .AllowAnyMethod();
                });
            });



            // SelfLog reports Serilog's own failures to stderr, such as a log file that cannot be
            // opened.
            Serilog.Debugging.SelfLog.Enable(Console.Error);

            string mainfolder = "PELTATIA";


            // The logs live under ProgramData in the PELTATIA folder. The daily rolling sink
            // inserts the date between log- and .txt.
            string localLogDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), mainfolder, "Localservice", "logs", "log-.txt");

            // The global minimum of Information overrides the file sink's Verbose setting, so
            // Debug entries never reach the file. Each file is capped at 1 GiB (1,073,741,824
            // bytes) and only 3 files are kept. Without rollOnFileSizeLimit, writes stop at the
            // cap until the next day's file.
            Log.Logger = new LoggerConfiguration()
                .MinimumLevel.Information()
                .WriteTo.Console(outputTemplate: "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}")
                .WriteTo.File(localLogDirectory,
                    restrictedToMinimumLevel: LogEventLevel.Verbose,
                    outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                    fileSizeLimitBytes: 1024 * 1024 * 1024,
                    rollingInterval: RollingInterval.Day,
                    retainedFileCountLimit: 3)
                .CreateLogger();

            // Routes app.Logger and injected ILogger output through Serilog's static logger.
            builder.Host.UseSerilog();


            #region Services

            // Automapper
            builder.Services.AddAutoMapper(cfg =>
            {
            }, typeof(MappingProfile).Assembly);

            builder.Services.AddAuthentication("Bearer")
                .AddJwtBearer(config =>
                {
                    // Any issuer and audience pass if the token is signed with the HMAC key from
                    // JwtSettings:SecurityKey. Expiry is checked with zero skew, but a token
                    // without an exp claim is not rejected for it. This lambda runs lazily, so a
                    // missing key fails on the first authenticated request.
                    config.TokenValidationParameters = new()
                    {
                        ValidateIssuer = false,
                        ValidateAudience = false,
                        ValidateLifetime = true,
                        RequireExpirationTime = false,
                        IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(builder.Configuration.GetSection("JwtSettings")["SecurityKey"]!)),
                        ClockSkew = TimeSpan.Zero
                    };
                });

            // This makes code pages such as Windows-1252 available to Encoding.GetEncoding, since
            // .NET does not include them by default. It must run before any code requests them.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            // One context per scope. Sensitive data logging, which puts parameter values in logs,
            // is enabled only in Development.
            builder.Services.AddDbContext<AppDbContext>(
                                                        e => e.UseMySql(builder.Configuration.GetConnectionString("OfflineServiceDB"), MySqlServer.Version)
                                                        .EnableSensitiveDataLogging(builder.Environment.IsDevelopment()),
                                                        ServiceLifetime.Scoped, ServiceLifetime.Scoped);




            // Agregar servicios al contenedor.
            builder.Services.AddControllers();

            // Configure PrintIt - Open Source PDF Library
            builder.Services.AddPrintIt();


            // Más información sobre la configuración de Swagger/OpenAPI en https://aka.ms/aspnetcore/swashbuckle
            builder.Services.AddEndpointsApiExplorer();
            builder.Services.AddSwaggerGen();

            #region AddSign
            // Singletons share one instance across all requests and hosted services, so any state
            // they hold is shared with the sync workers.
            builder.Services.AddSingleton<IAppStorage, AppStorage>();
            builder.Services.AddSingleton<ISyncLockService, SyncLockService>();    // Servicio de bloqueo de sincronización
            builder.Services.AddSingleton<IScaleReaderService, ScaleReaderService>(); // Servicio de lectura de báscula
            builder.Services.AddScoped<ITokenProvider, TokenProvider>();
            // Message handlers must be transient because IHttpClientFactory builds and recycles
            // handler chains itself.
            builder.Services.AddTransient<AuthHandler>();

            // The configure lambda runs when a client is created, not at startup. A missing
            // BaseUrl therefore throws on the first resolve of IHttpService.
            builder.Services.AddHttpClient<IHttpService, HttpService>(client =>
            {
                var baseAddress = builder.Configuration.GetValue<string>("BaseUrl");
                if (string.IsNullOrEmpty(baseAddress))
                {
                    throw new InvalidOperationException("BaseUrl configuration is missing or empty.");
                }
                client.BaseAddress = new Uri(baseAddress);
                // 2.5 minutes gives a 150-second limit per request, including the time spent in
                // AuthHandler.
                client.Timeout = TimeSpan.FromMinutes(2.5);
            }).AddHttpMessageHandler<AuthHandler>();


            builder.Services.AddScoped<JWTAuthenticationStateProvider>();


            // Both interfaces forward to the single concrete registration above. Without this,
            // each interface would get its own provider with separate authentication state inside
            // the same scope.
            builder.Services.AddScoped<AuthenticationStateProvider, JWTAuthenticationStateProvider>(provider => provider.GetRequiredService<JWTAuthenticationStateProvider>());
            builder.Services.AddScoped<ILoginService, JWTAuthenticationStateProvider>(provider => provider.GetRequiredService<JWTAuthenticationStateProvider>());
            builder.Services.AddScoped<IJWTClaims, JWTClaims>();
            builder.Services.AddScoped<IClaimsHandler, ClaimsHandler>();

            // The factory runs at resolve time, after Log.Logger has been assigned, so the
            // configured logger is passed.
            builder.Services.AddScoped<ILocalVersion, LocalVersion>(_ => new LocalVersion(Log.Logger));

            builder.Services.AddScoped<FacturaProformaMapper>();

            // Scoped repositories get one instance per request or created scope. Hosted services
            // are singletons, so they can only use these through a scope they create.
            builder.Services.AddScoped<IProductRepository, ProductRepository>()
                .AddScoped<IReceptorRepository, ReceptorRepository>()
                .AddScoped<IFechaSincronizacionRepository, FechaSincronizacionRepository>()
                .AddScoped<IConfiguracionServicioRepository, ConfiguracionServicioRepository>()
                .AddScoped<IAuthenticate, Authenticate>()
                .AddScoped<IProductsRepository, ProductsRepository>()
                .AddScoped<IAccountsRepository, AccountsRepository>()
                .AddScoped<IClientsRepository, ClientsRepository>()
                .AddScoped<IFacturaOfflineRepository, FacturaOfflineRepository>()
                .AddScoped<IFacturaRepository, FacturaRepository>()
                .AddScoped<IUsuariosRepository, UsuariosRepository>()
                .AddScoped<IContribuyenteRepository, ContribuyenteRepository>()
                .AddScoped<IUsuarioRepository, UsuarioRepository>()
                .AddScoped<IContribuyentesRepository, ContribuyentesRepository>()
                .AddScoped<IContribuyenteActividadEconomicaRepository, ContribuyenteActividadEconomicaRepository>()
                .AddScoped<IActividadEconomicasRepository, ActividadEconomicasRepository>()
                .AddScoped<IActividadEconomicaRepository, ActividadEconomicaRepository>()
                .AddScoped<IFacturaProformaOfflineRepository, FacturaProformaOfflineRepository>()
                .AddScoped<IReceptorOtrosValoresRepository, ReceptorOtrosValoresRepository>()
                .AddScoped<IDescuentoRepository, DescuentoRepository>()
                .AddScoped<IDiscountsRepository, DiscountsRepository>()
                .AddScoped<IDiscountsSync, DiscountsSync>()
                .AddScoped<IPresentacionProductoRepository, PresentacionProductoAPIRepository>()
                .AddScoped<IPresentacionProductoLocalRepository, PresentacionProductoLocalRepository>()
                .AddScoped<IPresentacionProductoSync, PresentacionProductoSync>()
                .AddScoped<ITicketProvider, TicketProvider>()
                .AddScoped<IOrigenDocumentosRepository, OrigenDocumentosRepository>()
                .AddScoped<IOrigenDocumentoLocalRepository, OrigenDocumentoLocalRepository>()
                //Catalogo de precios
                .AddScoped<ITipoPreciosRepository, TipoPreciosRepository>()
                .AddScoped<ITipoPrecioLocalRepository, TipoPrecioLocalRepository>();

            //Services

            builder.Services.AddTransient<IUserAuthService, UsuarioRepository>();
            // ContribuyenteRepository and UsuarioRepository are also registered as scoped under
            // other interfaces. Resolving both interfaces yields separate instances.
            builder.Services.AddTransient<IContribuyenteAuthService, ContribuyenteRepository>();
            builder.Services.AddTransient<ISucursalAuthService, SucursalRepository>();
            builder.Services.AddTransient<IContribuyenteAdministracionAuthService, ContribuyenteAdministracionRepository>();

            builder.Services.AddTransient<IUserAccessAuthRepository, UsuarioAccesoRepository>();
            // Transient, so each resolve builds a new instance together with its transient
            // dependencies above.
            builder.Services.AddTransient<ERP_Backend.Auth.Interfaces.IUserAuthenticationService, ERP_Backend.Auth.UserAuthenticationService>();
            builder.Services.AddTransient<ERP_Backend.Auth.Interfaces.IUserAccessAuthService, ERP_Backend.Auth.UserAccessAuthService>();
            builder.Services.AddTransient<ERP_Backend.Auth.Interfaces.IAuthenticationManager, ERP_Backend.Auth.AuthenticationManager>();
            builder.Services.AddTransient<ERP_Backend.Auth.Interfaces.IPasswordManager, ERP_Backend.Auth.PasswordManager>();
            builder.Services.AddTransient<ERP_Backend.Auth.Interfaces.ITokenService, ERP_Backend.Auth.TokenService>();

            // Hosted services are started in registration order when app.Run begins.
            builder.Services.AddHostedService<ProductsSyncWorker>();
            builder.Services.AddHostedService<ClientsSyncWorker>();
            builder.Services.AddHostedService<FacturasSyncWorker>();
            builder.Services.AddHostedService<UsersSyncWorker>();
            builder.Services.AddHostedService<DiscountsSyncWorker>();
            builder.Services.AddHostedService<PresentacionProductoSyncWorker>();
            // Needed for the MapHub call near the end.
            builder.Services.AddSignalR();



            #endregion

            #region Updater Service Registrations

            string serviceName = "ERP Updater Service";
            string localDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PELTATIA", "UpdaterService");
            // The update check runs every 16 minutes.
            TimeSpan checkInterval = TimeSpan.FromMinutes(16);


            // The same IUpdateStatus singleton is passed to the update, keep-running and restart
            // workers, which is how they share update state.
            builder.Services.AddSingleton<IUpdateStatus, UpdateStatus>();
            // Factories pass Log.Logger and builder.Configuration directly, because these workers
            // take them as constructor arguments.
            builder.Services.AddHostedService<UpdateBackgroundService>(p =>
                new UpdateBackgroundService(Log.Logger, serviceName, localDirectory, checkInterval, p.GetRequiredService<IUpdateStatus>(), p.GetRequiredService<IHttpClientFactory>(), builder.Configuration));
            builder.Services.AddHostedService<ERP_Service.Updater.Workers.KeepServiceRunningWorker>(p =>
                new ERP_Service.Updater.Workers.KeepServiceRunningWorker(Log.Logger, serviceName, p.GetRequiredService<IUpdateStatus>()));
            builder.Services.AddHostedService<RestartServiceWorker>(p =>
                new RestartServiceWorker(Log.Logger, serviceName, p.GetRequiredService<IUpdateStatus>()));

            #endregion

            #region Certificate Registrations
            builder.Services.AddTransient<CertificateManager>();
            builder.Services.AddTransient<FirewallManager>();
            #endregion

            #endregion

            // When the process is not running as a Windows service this call does nothing, so
            // console runs still work.
            builder.Host.UseWindowsService(g =>
            {
                g.ServiceName = "ERP Service";
            });

            // The service collection is frozen after Build, so every registration must come before
            // this line.
            var app = builder.Build();


            #region  Certificate Checker and installation
            // Resolved from the root provider, which works only because CertificateManager is
            // transient and not scoped.
            var certificateManager = app.Services.GetRequiredService<CertificateManager>();

            var certificatePath = Path.Combine(AppContext.BaseDirectory, "Certificado/localhost-cert.pfx");
            var certificatePassword = "<CERTIFICATE_PASSWORD>";
            // If the certificate cannot be made ready, Main returns before migrations or Run, and
            // the outer finally disposes the mutex.
            if (!await certificateManager.GetCertificateReady(certificatePath, certificatePassword))
            {
                app.Logger.LogCritical("No se pudo instalar el certificado. El servicio no puede continuar.");
                return;
            }
            #endregion

            //Open Needed Ports with their rule
            FirewallManager firewallManager = app.Services.GetRequiredService<FirewallManager>();

            // Runs before the database step, so port rules are in place even if migration later
            // fails.
            firewallManager.OpenNeededPorts();

            // AppDbContext is scoped, so a scope is created here and disposed once the migrations
            // are done.
            using (var scope = app.Services.CreateScope())
            {
                var dbContext = scope.ServiceProvider.GetRequiredService<AppDbContext>();
                try
                {
                    // CanConnect is false both when the database does not exist and when the
                    // server is unreachable. Migrate then creates the database and applies every
                    // migration, or throws into the outer catch.
                    if (!dbContext.Database.CanConnect())
                    {
                        // Si la base de datos no existe o no se puede conectar
                        app.Logger.LogWarning("⚠️ La base de datos no existe. Se creará automáticamente...");

                        // Aplicar migraciones iniciales para crear la base de datos
                        dbContext.Database.Migrate();
                    }
                    else
                    {
                        // Verificar migraciones pendientes
                        var pendingMigrations = dbContext.Database.GetPendingMigrations().ToList();
                        // GetPendingMigrations compares the assembly's migrations with the history
                        // table. For example, if InitialCreate is not yet recorded, the count is 1
                        // and Migrate runs its Up.
                        if (pendingMigrations.Any())
                        {
                            app.Logger.LogInformation($"Applying {pendingMigrations.Count} pending migrations...");

                            try
                            {
                                dbContext.Database.Migrate();
                            }
                            catch (Exception ex)
                            {
                                app.Logger.LogError($"Error applying migrations: {ex.Message}");
                                // The rethrow reaches the outer catch, which logs the error a
                                // second time.
                                throw;
                            }
                        }
                        else
                        {
                            app.Logger.LogInformation("No pending migrations found.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    app.Logger.LogError($"An error occurred while checking or applying migrations: {ex.Message}");
                    // Rethrowing out of Main stops the service before it listens, and the
                    // AppDomain handler logs the failure as fatal.
                    throw;
                }
            }

            //Solo en desarrollo se puede ver la swagger
            if (app.Environment.IsDevelopment())
            {
                // Swagger and its UI are mapped only in Development.
                app.UseSwagger();
                app.UseSwaggerUI();
            }

            // The native PDF library is initialized before the first request can print.
            PrintIt.Core.Pdfium.PdfLibrary.EnsureInitialized();

            // Using a named policy here applies it to every request, including the preflight
            // OPTIONS requests handled before routing.
            app.UseCors(MyAllowSpecificOrigins);

            app.UseRouting();

            // Authentication must come before authorization, and both come after UseRouting so
            // endpoint metadata is visible to them.
            app.UseAuthentication();
            app.UseAuthorization();

            app.MapControllers();
            // The hub accepts connections without a token regardless of the JWT scheme.
            app.MapHub<ScaleHub>("/scaleHub").AllowAnonymous();
            try
            {
                app.Logger.LogInformation("🚀 ERP Service iniciando...");
                // Run blocks until shutdown, either a service stop or Ctrl+C, and starts the
                // hosted services.
                app.Run();
                
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown, so the finally still flushes the log and
                // the process exits with the error.
                Serilog.Log.Fatal(ex, "❌ ERROR FATAL durante la ejecución del servicio. El servicio se detendrá.");
                throw;
            }
            finally
            {
                Serilog.Log.Information("🛑 ERP Service detenido.");
                // Flushing and closing ensures buffered file entries are written before the mutex
                // is released.
                Serilog.Log.CloseAndFlush();
            }

        }
        finally
        {
            // Closes the mutex handle on every exit path, including early returns and thrown
            // exceptions.
            if (mutex != null) mutex.Dispose();
        }

    }
}
