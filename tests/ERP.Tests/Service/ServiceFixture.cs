using ERP_Frontend.Shared.Http;
using ERP_Frontend.Shared.Http.Interfaces;
using ERP_Service.Helpers;
using ERP_Service.Model;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;
using Xunit;

// Program.Main holds a machine-wide single-instance mutex, so only one service runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ERP.Tests.Service;

/// <summary>
/// The service as Program.Main builds and starts it (certificate check, migrations, routes), on a
/// fresh MariaDB database of its own, with the hosted workers left out so tests run their sync
/// code themselves. The MariaDB user is the one scripts/db-start.sh makes.
/// </summary>
public sealed class ServiceFactory : IAsyncLifetime
{
    public static string ConnectionString(string database) =>
        $"Server=localhost;Port=3306;Database={database};User=erp;Password=erp";

    public string Database { get; } = "erp_test_" + Guid.NewGuid().ToString("N")[..12];

    /// <summary>Where the service's IHttpService reaches the main server.</summary>
    public string MainServerUrl { get; set; } = "http://127.0.0.1:1/api/";

    private readonly Factory _factory;

    public ServiceFactory()
    {
        _factory = new Factory(this);
    }

    public IServiceProvider Services => _factory.Services;

    public HttpClient CreateClient() => _factory.CreateClient();

    public IServiceScope Scope() => Services.CreateScope();

    public Task InitializeAsync() => Task.CompletedTask;

    public async Task DisposeAsync()
    {
        await _factory.DisposeAsync();
        using var db = new AppDbContext(new DbContextOptionsBuilder<AppDbContext>()
            .UseMySql(ConnectionString(Database), MySqlServer.Version).Options);
        await db.Database.EnsureDeletedAsync();
    }

    private sealed class Factory(ServiceFactory owner) : WebApplicationFactory<Program>
    {
        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.ConfigureTestServices(services =>
            {
                services.RemoveAll<DbContextOptions<AppDbContext>>();
                services.AddDbContext<AppDbContext>(o => o.UseMySql(ConnectionString(owner.Database), MySqlServer.Version),
                    ServiceLifetime.Scoped, ServiceLifetime.Scoped);
                services.RemoveAll<IHostedService>();
                services.AddHttpClient<IHttpService, HttpService>(c => c.BaseAddress = new Uri(owner.MainServerUrl));
            });
        }
    }
}

[CollectionDefinition("Service")]
public class ServiceCollection : ICollectionFixture<ServiceFactory>
{
}
