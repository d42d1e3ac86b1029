/*
 * Runs the MainServer stub from the solution as a separate process on a free loopback port. The
 * stub serves a JSON data file written here and records uploads to a received file. SyncTests
 * points the shared service fixture at that URL, sets an access code through the service's own
 * route, and logs in within a scope. It then calls each sync worker directly, because the fixture
 * removes the hosted workers. Each test checks the stored rows and the taxpayer's sync-date mark,
 * and the invoice test also reads what the stub received.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Text.Json;
using ERP_Service.API_Auth.Interfaces;
using ERP_Service.Model;
using ERP_Service.Workers;
using ERP_Service.Workers.Interface;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace ERP.Tests.Service;

/// <summary>
/// The main-server stand-in (stubs/MainServer, built by this project) as a process on a free
/// loopback port, serving a data file written here for taxpayer <see cref="Id"/>.
/// </summary>
public sealed class MainServerStandIn : IAsyncLifetime
{
    /// <summary>
    /// Id has the matching access code in the data. OtherId is listed with a different code and is
    /// used for the refused login.
    /// </summary>
    public const int Id = 7100, OtherId = 7101;
    public const string Code = "codigo-7100";
    /// <summary>
    /// Every record gets this same FechaModifica.
    /// </summary>
    private const string Stamp = "2025-05-01T08:00:00";
    private readonly string _dir = Directory.CreateTempSubdirectory("mainserver-").FullName;
    /// <summary>
    /// Set only by InitializeAsync.
    /// </summary>
    private Process _process;

    public string Url { get; private set; }
    public string ReceivedFile => Path.Combine(_dir, "received.json");

    public async Task InitializeAsync()
    {
        var dataFile = Path.Combine(_dir, "data.json");
        File.WriteAllText(dataFile, JsonSerializer.Serialize(Data()));
        // Binding port 0 lets the OS choose a free port. The listener is stopped so that the stub
        // can bind the same port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        // Walks up from the test output directory to the directory that holds ERPService.sln.
        var root = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(root.FullName, "ERPService.sln"))) root = root.Parent;
        // BaseDirectory ends in configuration/framework, for example bin/Debug/net10.0/, so its
        // parent's name is the build configuration, which is reused to find the stub's build.
        var configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent!.Name;
        var dll = Path.Combine(root.FullName, "stubs", "MainServer", "bin", configuration, "net10.0", "MainServer.dll");
        _process = Process.Start(new ProcessStartInfo("dotnet")
        {
            ArgumentList = { dll, "--urls", $"http://127.0.0.1:{port}", "--DataFile", dataFile, "--ReceivedFile", ReceivedFile },
            WorkingDirectory = Path.GetDirectoryName(dll), RedirectStandardOutput = true, RedirectStandardError = true
        })!;
        // The redirected output is drained so that the child never blocks on a full pipe.
        _process.BeginOutputReadLine();
        _process.BeginErrorReadLine();
        using var http = new HttpClient();
        for (var i = 0; ; i++)
        {
            // Any response, whatever its status, shows the stub is listening. The loop retries
            // every 200 ms for up to 100 failures, about 20 seconds, and stops early if the
            // process dies.
            try { await http.GetAsync($"http://127.0.0.1:{port}/"); break; }
            catch (HttpRequestException) when (i < 100 && !_process.HasExited) { await Task.Delay(200); }
        }
        Url = $"http://127.0.0.1:{port}/api/";
    }

    public Task DisposeAsync()
    {
        // The stub's process tree is stopped before its data and received files are deleted.
        _process.Kill(true);
        _process.WaitForExit();
        Directory.Delete(_dir, true);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Each key holds the records the stub serves for one kind of entity.
    /// </summary>
    private static object Data() => new Dictionary<string, object[]>
    {
        ["CodigosAcceso"] = [new { IdContribuyente = Id, CodigoAcceso = Code }, new { IdContribuyente = OtherId, CodigoAcceso = "otro-codigo" }],
        // 60 products of branch 001 take two pages; the one of branch 002 is not asked for.
        ["Producto"] = Enumerable.Range(1, 60).Select(i => Product(710000 + i, "001")).Append(Product(710099, "002")).ToArray(),
        ["Receptor"] = [Client(7101), Client(7102)],
        ["Descuento"] = [new { IdDescuento = 7100, IdContribuyente = Id, Naturaleza = "Promoción", IdOrigenDescuento = "01", IdTipoDescuento = "01",
            IdProducto = 710001, PorcentajeDescuento = 10, FechaInicio = "2025-01-01", Activo = true, IdUsuario = 7100, Eliminado = false, FechaModifica = Stamp }],
        ["PresentacionProducto"] = [Presentation(7101), Presentation(7102)],
        ["Contribuyente"] = [new { IdContribuyente = Id, Nombre = "Contribuyente de prueba", IdentificacionTipo = "02", IdentificacionNumero = "3101007100",
            CorreoElectronico = "c@prueba.test", HaciendaUsuario = "u", HaciendaContrasena = "p", CodigoPais = "506", Provincia = 1, Canton = 1, Distrito = 1,
            Barrio = "1", Estado = true, FechaPago = Stamp, FechaModifica = Stamp,
            ContribuyenteActividadEconomicas = new[] { new { IdContribuyente = Id, IdActividadEconomica = "710001", ActividadPrincipal = true } } }],
        ["ActividadEconomica"] = [new { IdActividadEconomica = "710001", Nombre = "Actividad de prueba", FechaModifica = Stamp }],
        ["Usuario"] = [new { IdUsuario = 7100, Cedula = "7100", Nombre = "Cajero", Correo = "cajero@prueba.test", Contrasena = "x", IdContribuyente = Id,
            Estado = true, FechaModifica = Stamp,
            UsuarioAccesos = new[] { new { IdAcceso = 7100, IdUsuario = 7100, IdContribuyente = Id, IdSucursal = "001", IdTerminal = "00001", Activo = true } },
            ContribuyenteUsuarios = new[] { new { IdContribuyente = Id, IdUsuario = 7100, CodigoAccesoRapido = "ufGzjRR3Jig=" } } }],
        ["TipoPrecio"] = [new { IdTipoPrecio = 7100, Nombre = "Detalle", IdContribuyente = Id, IdSucursal = "001", Activo = true, FechaModifica = Stamp }],
        ["OrigenDocumento"] = [new { IdOrigenDocumento = 7100, IdContribuyente = Id, Nombre = "Mostrador", FechaModifica = Stamp }]
    };

    /// <summary>
    /// Each product has one price, so the price count equals the product count.
    /// </summary>
    private static object Product(long id, string branch) => new
    {
        IdProducto = id, IdContribuyente = Id, IdSucursal = branch, IdMoneda = "CRC", Codigo = $"P{id}", IdTipoCodigoProducto = "04",
        UnidadMedida = "Unid", Detalle = $"Producto {id}", PrecioUnitario = 100, Activo = true, IdTipoProducto = 1, FechaModifica = Stamp,
        ProductoPrecios = new[] { new { IdPrecio = id, IdProducto = id, IdTipoPrecio = 1, Precio = 100 } }
    };

    private static object Client(int id) => new
    {
        IdReceptor = id, IdContribuyente = Id, Nombre = $"Cliente {id}", IdentificacionTipo = "01", Estado = true, FechaModifica = Stamp
    };

    private static object Presentation(int id) => new
    {
        IdPresentacion = id, IdContribuyente = Id, Nombre = $"Presentación {id}", IdSucursal = "001", Activo = true, FechaModifica = Stamp
    };
}

[Collection("Service")]
public class SyncTests : IClassFixture<MainServerStandIn>
{
    private const int Id = MainServerStandIn.Id;
    private readonly ServiceFactory _service;
    private readonly MainServerStandIn _mainServer;

    public SyncTests(ServiceFactory service, MainServerStandIn mainServer)
    {
        // The fixture's IHttpService reads MainServerUrl each time a client is made.
        service.MainServerUrl = mainServer.Url;
        _service = service;
        _mainServer = mainServer;
    }

    /// <summary>
    /// The code goes as a JSON body to the service's own route, so it is stored the same way the
    /// program stores it.
    /// </summary>
    private async Task SetCode(int idContribuyente, string code) =>
        (await _service.CreateClient().PostAsJsonAsync($"/Configuracion/UpdateSecurityCode/{idContribuyente}", code)).EnsureSuccessStatusCode();

    /// <summary>A scope whose session with the stand-in is open for <see cref="Id"/>.</summary>
    private async Task<IServiceScope> LoggedIn()
    {
        // The code is set again before every login, so each test can run alone.
        await SetCode(Id, MainServerStandIn.Code);
        var scope = _service.Scope();
        Assert.True(await scope.ServiceProvider.GetRequiredService<IAuthenticate>().Login(Id));
        return scope;
    }

    /// <summary>
    /// ActivatorUtilities builds the worker from the root provider, since the fixture removed every
    /// IHostedService from the container.
    /// </summary>
    private T Worker<T>() => ActivatorUtilities.CreateInstance<T>(_service.Services);

    /// <summary>
    /// AsNoTracking reads the row as it is in the database, not an entity the scope's context
    /// tracked earlier.
    /// </summary>
    private static FechaSincronizacion Marks(IServiceScope scope) =>
        scope.ServiceProvider.GetRequiredService<AppDbContext>().FechaSincronizacion.AsNoTracking().Single(x => x.IdContribuyente == Id);

    [Fact]
    public async Task Products_PagedPastTheFirstPage_ForTheBranch()
    {
        using var scope = await LoggedIn();
        // With a since-date 100 years back every record counts as modified. Only branch "001" is
        // requested.
        await Worker<ProductsSyncWorker>().sync(scope, Id, DateTime.Now.AddYears(-100), "001");
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        // All 60 products of branch 001 arrive, which the data describes as two pages. Product
        // 710099 belongs to branch 002 and is not fetched.
        Assert.Equal(60, db.Producto.Count(x => x.IdContribuyente == Id && x.IdSucursal == "001"));
        Assert.False(db.Producto.Any(x => x.IdProducto == 710099));
        Assert.Equal(60, db.ProductoPrecio.Count(x => x.IdProducto > 710000 && x.IdProducto < 710100));
        // A mark within the last five minutes shows that this run set it.
        Assert.True(Marks(scope).Productos > DateTime.Now.AddMinutes(-5));
    }

    [Fact]
    public async Task Clients_AreStored()
    {
        using var scope = await LoggedIn();
        await Worker<ClientsSyncWorker>().sync(scope, Id);
        Assert.Equal(2, scope.ServiceProvider.GetRequiredService<AppDbContext>().Receptor.Count(x => x.IdContribuyente == Id));
        Assert.True(Marks(scope).Clientes > DateTime.Now.AddMinutes(-5));
    }

    [Fact]
    public async Task Discounts_AreStored()
    {
        using var scope = await LoggedIn();
        await scope.ServiceProvider.GetRequiredService<IDiscountsSync>().sync(Id);
        // The single discount from the data is stored with its 10 percent.
        Assert.Equal(10, scope.ServiceProvider.GetRequiredService<AppDbContext>().Descuentos.Single(x => x.IdContribuyente == Id).PorcentajeDescuento);
        Assert.True(Marks(scope).Descuentos > DateTime.Now.AddMinutes(-5));
    }

    [Fact]
    public async Task Presentations_AreStored()
    {
        using var scope = await LoggedIn();
        await scope.ServiceProvider.GetRequiredService<IPresentacionProductoSync>().sync(Id);
        Assert.Equal(2, scope.ServiceProvider.GetRequiredService<AppDbContext>().PresentacionProducto.Count(x => x.IdContribuyente == Id));
        Assert.True(Marks(scope).PresentacionesProducto > DateTime.Now.AddMinutes(-5));
    }

    [Fact]
    public async Task Users_AreStoredWithTheirCatalogues()
    {
        using var scope = await LoggedIn();
        // This worker's Sync takes the scope's provider rather than the scope.
        await Worker<UsersSyncWorker>().Sync(scope.ServiceProvider, Id);
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        Assert.Equal("710001", db.ContribuyenteActividadEconomicas.Single(x => x.IdContribuyente == Id).IdActividadEconomica);
        Assert.True(db.ActividadEconomicas.Any(x => x.IdActividadEconomica == "710001"));
        var usuario = db.Usuarios.Include(x => x.UsuarioAccesos).Include(x => x.ContribuyenteUsuarios).Single(x => x.IdUsuario == 7100);
        Assert.Equal("001", usuario.UsuarioAccesos.Single().IdSucursal);
        // The quick-access code is stored exactly as the server sent it.
        Assert.Equal("ufGzjRR3Jig=", usuario.ContribuyenteUsuarios.Single().CodigoAccesoRapido);
        Assert.True(db.TipoPrecios.Any(x => x.IdTipoPrecio == 7100) && db.OrigenDocumentos.Any(x => x.IdOrigenDocumento == 7100));
        var marks = Marks(scope);
        // One users run sets all five marks: taxpayer, economic activity, user, price type and
        // document origin.
        Assert.All(new[] { marks.Contribuyentes, marks.ActividadesEconomicas, marks.Usuarios, marks.TipoPrecios, marks.OrigenDocumentos },
            mark => Assert.True(mark > DateTime.Now.AddMinutes(-5)));
    }

    [Fact]
    public async Task Invoices_AreUploaded_AndARefusedOneKeepsTheServersError()
    {
        var client = _service.CreateClient();
        // Two invoices are posted: the first with one detail line, the second with none. The
        // service accepts both locally.
        foreach (var lines in new[] { 1, 0 })
        {
            var invoice = new
            {
                IdContribuyente = Id, IdTipoDocumento = "04", RNombre = "Cliente 7101", CodigoActividad = "710001", CondicionVenta = "01", IdMedioPago = "01", Moneda = "CRC",
                DetalleFacturas = Enumerable.Repeat(new { Cantidad = 1, Codigo = "P710001", CodigoProducto = "710001", Detalle = "Producto", UnidadMedida = "Unid", PrecioUnitario = 100 }, lines)
            };
            var response = await client.PostAsJsonAsync("/Factura/Post", invoice);
            Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        }

        using var scope = await LoggedIn();
        // The upload sends every pending invoice of the taxpayer to the stub.
        await Worker<FacturasSyncWorker>().Sync(scope, Id);

        var facturas = scope.ServiceProvider.GetRequiredService<AppDbContext>().FacturaOffline.Include(x => x.DetalleFacturas)
            .Where(x => x.IdContribuyente == Id).ToList();
        var sent = Assert.Single(facturas, x => x.DetalleFacturas.Count == 1);
        var refused = Assert.Single(facturas, x => x.DetalleFacturas.Count == 0);
        Assert.True(sent.EnviadoAlAPI);
        Assert.False(refused.EnviadoAlAPI);
        // The stub refuses the invoice with no lines, which stays unsent and keeps the stub's
        // error text.
        Assert.Equal("La factura no tiene líneas de detalle.", refused.UltimoError);
        // Spaces are removed so that the id matches whatever way the received JSON is formatted.
        Assert.Contains($"\"IdFacturaOffline\":{sent.IdFacturaOffline}", File.ReadAllText(_mainServer.ReceivedFile).Replace(" ", ""));
    }

    [Fact]
    public async Task Login_WithAWrongAccessCode_IsRefused()
    {
        // OtherId is given a code that differs from the one the stub holds for it.
        await SetCode(MainServerStandIn.OtherId, "codigo-malo");
        using var scope = _service.Scope();
        var authenticate = scope.ServiceProvider.GetRequiredService<IAuthenticate>();
        Assert.False(await authenticate.Login(MainServerStandIn.OtherId));
        // A refused login leaves no open session for that taxpayer.
        Assert.False(await authenticate.IsUserLoggedIn(MainServerStandIn.OtherId));
    }
}
