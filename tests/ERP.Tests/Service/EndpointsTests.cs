/*
 * Drives the till's HTTP endpoints through the shared test service. Helpers mint bearer tokens
 * with the service's own ITokenService, seed rows directly into AppDbContext and unwrap JSON
 * bodies, and each test keeps to its own taxpayer ids. The tests cover security codes, sync dates,
 * invoice posting and QR images, product and client lists with grid paging (draw, start, length,
 * order), per-branch terminals, price types, user access and printers.
 */
using System.Buffers.Binary;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using ERP_Backend.Auth.Interfaces;
using ERP_Frontend.Shared.DTOs;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace ERP.Tests.Service;

/// <summary>
/// The till front end's endpoints over HTTP, on taxpayers 6001..6099; tokens are made by the
/// service's own TokenService with its settings, as its login makes them.
/// </summary>
[Collection("Service")]
public class EndpointsTests(ServiceFactory service)
{
    /// <summary>
    /// Builds a client whose token carries the given taxpayer, user and branch, with terminal 00001
    /// fixed. Endpoints that read the caller from the token answer for these values, which is how
    /// the tests switch taxpayer, user or branch.
    /// </summary>
    private HttpClient Client(int idContribuyente, int idUsuario = 6000, string idSucursal = "001")
    {
        // The token service comes from a scope that is disposed before the client is used; only
        // the token string leaves it.
        using var scope = service.Scope();
        var token = scope.ServiceProvider.GetRequiredService<ITokenService>().GenerateToken(new UsuarioDTO
        {
            IdUsuario = idUsuario, IdContribuyente = idContribuyente, Cedula = "106000000", Correo = "caja@tienda.cr", Nombre = "Caja",
            Contribuyente = new ContribuyenteDTO(),
            Acceso = new UsuarioAccesoDTO { NombreContribuyente = "Tienda", CedulaContribuyente = "3101000000", IdSucursal = idSucursal, IdTerminal = "00001" }
        });
        var client = service.CreateClient();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token.Token);
        return client;
    }

    /// <summary>
    /// Inserts entities directly in a fresh scope and saves at once, so later requests, which run
    /// in their own scopes, read them from the database.
    /// </summary>
    private void Seed(params object[] entities)
    {
        using var scope = service.Scope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        db.AddRange(entities);
        db.SaveChanges();
    }

    /// <summary>
    /// Fails with the body as the message when the status is not 200, so a server error shows its
    /// text; otherwise returns the parsed JSON.
    /// </summary>
    private static async Task<JsonNode> Json(Task<HttpResponseMessage> call)
    {
        using var response = await call;
        var body = await response.Content.ReadAsStringAsync();
        Assert.True(response.StatusCode == HttpStatusCode.OK, body);
        return JsonNode.Parse(body)!;
    }

    /// <summary>
    /// Response properties come back camel-cased, so callers ask for names like "detalle" or
    /// "nombre" rather than the C# names.
    /// </summary>
    private static string[] Values(JsonNode array, string name) => array.AsArray().Select(x => x![name]!.ToString()).ToArray();

    [Fact]
    public async Task Configuracion_StoresAndReadsEachTaxpayersSecurityCode()
    {
        // Runs without a token. The second write for 6001 replaces the first, and a taxpayer never
        // written reads back as an empty JSON string.
        var http = service.CreateClient();
        Assert.Equal("true", await (await http.PostAsJsonAsync("/Configuracion/UpdateSecurityCode/6001", "A-6001")).Content.ReadAsStringAsync());
        await http.PostAsJsonAsync("/Configuracion/UpdateSecurityCode/6002", "B-6002");
        await http.PostAsJsonAsync("/Configuracion/UpdateSecurityCode/6001", "C-6001");

        Assert.Equal("\"C-6001\"", await http.GetStringAsync("/Configuracion/GetSecurityCode/6001"));
        Assert.Equal("\"B-6002\"", await http.GetStringAsync("/Configuracion/GetSecurityCode/6002"));
        Assert.Equal("\"\"", await http.GetStringAsync("/Configuracion/GetSecurityCode/6099"));
    }

    [Fact]
    public async Task FechaSincronizacion_AnswersEachTaxpayersMarks_AndFarBackForNone()
    {
        using (var scope = service.Scope())
        {
            var fechas = scope.ServiceProvider.GetRequiredService<IFechaSincronizacionRepository>();
            // 6003 gets both a product mark and a client mark, 6004 only a client mark, and 6099
            // none.
            fechas.UpdateLastProductSyncDate(6003, new DateTime(2025, 3, 1, 8, 0, 0));
            fechas.UpdateLastClientSyncDate(6003, new DateTime(2025, 3, 2, 9, 0, 0));
            fechas.UpdateLastClientSyncDate(6004, new DateTime(2025, 4, 5, 10, 0, 0));
        }
        var http = service.CreateClient();
        Task<DateTime> Get(string path) => http.GetFromJsonAsync<DateTime>("/FechaSincronizacion/" + path);

        Assert.Equal(new DateTime(2025, 3, 1, 8, 0, 0), await Get("GetLastProductSyncDate/6003"));
        Assert.Equal(new DateTime(2025, 3, 2, 9, 0, 0), await Get("GetLastClientSyncDate/6003"));
        Assert.Equal(new DateTime(2025, 4, 5, 10, 0, 0), await Get("GetLastClientSyncDate/6004"));
        // With no mark stored the endpoint answers a date far in the past, so the check only
        // requires a year more than 98 years back.
        Assert.True((await Get("GetLastProductSyncDate/6099")).Year < DateTime.Now.Year - 98);
    }

    /// <summary>
    /// Builds an invoice body for taxpayer 6010 with a goods line, a service line and a two-part
    /// assortment. Its taxed totals work out to goods 2 x 1000 (A1) + 2 x 1000 (assortment goods
    /// part) = 4000, and services 5000 (S1) + 2 x 500 = 6000. Property names follow the DTO, so the
    /// anonymous object serializes straight into the request.
    /// </summary>
    private static object Invoice(string clave, string cliente) => new
    {
        IdContribuyente = 6010, IdTipoDocumento = "04", Clave = clave, Sucursal = "001", IdTerminal = "00001", Moneda = "CRC",
        ENombre = "Tienda", EIdentificacionTipo = "02", EIdentificacionNumero = "3101000000", RNombre = cliente,
        CondicionVenta = "01", IdMedioPago = "01", CodigoActividad = "523101",
        TotalVenta = 2000m, TotalDescuentos = 100m, TotalImpuesto = 247m, TotalComprobante = 2147m,
        DetalleFacturas = new object[]
        {
            new { Codigo = "2311000000000", CodigoProducto = "A1", Detalle = "Arroz", UnidadMedida = "Unid", Cantidad = 2m, PrecioUnitario = 1000m,
                ImpuestoFacturas = new[] { new { Codigo = "01", CodigoTarifa = "08", Tarifa = 13m } },
                FacturaDescuentos = new[] { new { MontoDescuento = 100m, NaturalezaDescuento = "Promo", IdTipoDescuento = "99" } } },
            new { Codigo = "8111000100001", CodigoProducto = "S1", Detalle = "Servicio", UnidadMedida = "Sp", Cantidad = 1m, PrecioUnitario = 5000m,
                ImpuestoFacturas = new[] { new { Codigo = "01", CodigoTarifa = "08", Tarifa = 13m } } },
            new { Codigo = "2310100000000", CodigoProducto = "K1", Detalle = "Surtido", UnidadMedida = "Unid", Cantidad = 2m, PrecioUnitario = 1500m,
                DetalleSurtidos = JsonSerializer.Serialize(new[] {
                    new { CodigoCABYSSurtido = "2310100000000", SubTotalSurtido = 1000m, Impuestos = new[] { new { CodigoTarifaIVASurtido = "08" } } },
                    new { CodigoCABYSSurtido = "8111000100001", SubTotalSurtido = 500m, Impuestos = new[] { new { CodigoTarifaIVASurtido = "08" } } } }) }
        },
        MedioPagoFacturas = new[] { new { IdMedioPago = "01", Monto = 2147m } }
    };

    [Fact]
    public async Task Factura_QrIsA100PixelPng_AndPostKeepsInvoicesPending()
    {
        var http = service.CreateClient();
        // The path segment is the text to encode, and the response wraps the image as Base64.
        var qr = await http.GetFromJsonAsync<Base64Response>("/Factura/GenerateQRCode/50601012500310100000000100001010000000001100000001");
        var png = Convert.FromBase64String(qr!.Content);
        // A PNG starts with a fixed signature whose bytes 1 to 3 spell PNG. Width and height are
        // big-endian 32-bit values at offsets 16 and 20 of the IHDR chunk, and both are expected
        // to be 100.
        Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(png, 1, 3));
        Assert.Equal(100, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)));
        Assert.Equal(100, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));

        Assert.Equal("true", (await Json(http.PostAsJsonAsync("/Factura/Post", Invoice("CLAVE-6010-1", "Ana"))))["status"]!.ToString());
        Assert.Equal("true", (await Json(http.PostAsJsonAsync("/Factura/Post", Invoice("CLAVE-6010-2", "Beto"))))["status"]!.ToString());
        // The same invoice with IdMedioPago nulled after serialization, so only that field
        // differs. The post must be refused with 400 and a message naming the field.
        var noPayment = JsonSerializer.SerializeToNode(Invoice("CLAVE-6010-3", "Sin medio de pago"))!;
        noPayment["IdMedioPago"] = null;
        using var refused = await http.PostAsJsonAsync("/Factura/Post", noPayment);
        Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
        Assert.Contains("IdMedioPago", await refused.Content.ReadAsStringAsync());

        using var scope = service.Scope();
        // Only the two accepted invoices are pending for taxpayer 6010, in post order, with their
        // lines, discount, tax rate and payment kept.
        var stored = scope.ServiceProvider.GetRequiredService<IFacturaOfflineRepository>().ListSync(6010, 1);
        Assert.Equal(["CLAVE-6010-1", "CLAVE-6010-2"], stored.Select(x => x.Clave));
        var lines = stored[0].DetalleFacturas.ToList();
        Assert.Equal(["A1", "S1", "K1"], lines.Select(x => x.CodigoProducto));
        Assert.Equal(100m, lines[0].MontoDescuento);
        Assert.Equal("08", lines[0].ImpuestoFacturas.Single().CodigoTarifa);
        Assert.Equal(2147m, stored[0].MedioPagoFacturas.Single().Monto);
        // CABYS 0-4 is goods, 5-9 services; the assortment line adds 2 x its goods part (1000) and 2 x its service part (500).
        Assert.Equal((4000m, 6000m), (stored[0].TotalMercanciasGravadas, stored[0].TotalServGravados));
    }

    // Rates "08" and "10" only: the library tests set LocalResources to these two in the same process.
    private static Producto Product(long id, int idContribuyente, string codigo, string detalle, decimal precio, string tarifa,
        decimal existencia, string cabys = null, bool eliminado = false) => new()
    {
        IdProducto = id, IdContribuyente = idContribuyente, Codigo = codigo, CodigoBarras = "744" + id, Detalle = detalle, PrecioUnitario = precio,
        IdMoneda = "CRC", IdTipoCodigoProducto = "01", UnidadMedida = "Unid", IdTipoProducto = 2, CodigoCabys = cabys, Existencia = existencia,
        PermiteExistenciaNegativa = false, Eliminado = eliminado, Activo = true,
        ProductoImpuestos = { new ProductoImpuesto { IdTipoImpuesto = "01", IdTarifaImpuesto = tarifa } }
    };

    [Fact]
    public async Task Producto_FindsByCodeOrBarcode_AndListsWithFiltersPagingAndTaxedPrice()
    {
        // Taxpayer 6020 has three live products plus a deleted one, and 6021 reuses code A1, so
        // every lookup must stay within the token's taxpayer.
        Seed(Product(6020001, 6020, "A1", "Arroz 1kg", 1000m, "08", 5, "2311000000000"),
            Product(6020002, 6020, "A2", "Azucar 2kg", 500m, "10", -3),
            Product(6020003, 6020, "A3", "Aceite", 2000m, "08", 2, "2151000000000"),
            Product(6020004, 6020, "A4", "Arroz viejo", 900m, "08", 1, eliminado: true),
            Product(6021001, 6021, "A1", "Arroz de otra tienda", 1m, "08", 1));
        var http = Client(6020);

        var found = await Json(http.GetAsync("/Producto/Find/6020/A1"));
        Assert.Equal(["Arroz 1kg"], Values(found, "detalle"));
        // The barcode is "744" followed by the id, so 7446020003 finds Aceite.
        Assert.Equal(["Aceite"], Values(await Json(http.GetAsync("/Producto/Find/6020/7446020003")), "detalle"));
        Assert.Equal(HttpStatusCode.NotFound, (await http.GetAsync("/Producto/Find/6020/ZZ9")).StatusCode);

        Task<JsonNode> List(object request) => Json(http.PostAsJsonAsync("/Producto/List?IdContribuyente=6020", request));
        // Sorts by taxed price descending and takes a page of two. Aceite is 2000 x 1.13 = 2260,
        // Arroz 1kg is 1000 x 1.13 = 1130, and Azucar stays at 500 under the exempt rate.
        // recordsFiltered still counts all three live products.
        var all = await List(new { draw = 7, start = 0, length = 2,
            columns = new[] { new { data = "precioConImpuestos" } }, order = new[] { new { column = 0, dir = "desc" } } });
        // draw comes back unchanged from the request.
        Assert.Equal(7, (int)all["draw"]!);
        Assert.Equal(3, (int)all["recordsFiltered"]!);
        Assert.Equal(["Aceite", "Arroz 1kg"], Values(all["data"]!, "detalle"));
        Assert.Equal(["2260", "1130"], Values(all["data"]!, "precioConImpuestos").Select(x => decimal.Parse(x).ToString("0")));
        // Azucar's stock is -3, so filtering out negative stock leaves the other two.
        Assert.Equal(["Arroz 1kg", "Aceite"], Values((await List(new { filtraExistenciasNegativas = true }))["data"]!, "detalle"));
        Assert.Equal(["Azucar 2kg"], Values((await List(new { search = new { value = "zuc" } }))["data"]!, "detalle"));
        // Only A1 and A3 carry a CABYS code.
        Assert.Equal(2, (int)(await List(new { requiereCodigoCabys = true }))["recordsFiltered"]!);
        Assert.Empty((await List(new { search = new { value = "no existe" } }))["data"]!.AsArray());
    }

    [Fact]
    public async Task Receptor_SavesClientsAndListsTheTokensTaxpayers_AndOtrosValoresByClient()
    {
        var http = Client(6030);
        object Receptor(int id, int idContribuyente, string nombre, bool estado = true, string correo = null) => new
            { IdReceptor = id, IdContribuyente = idContribuyente, IdentificacionTipo = "01", Nombre = nombre, CorreoElectronico = correo, Estado = estado };
        // SaveClients takes the client list as a JSON string inside the JSON body, which is why
        // the array is serialized first. The broken text "[{" must come back as status false
        // inside a 200 answer.
        var clients = JsonSerializer.Serialize(new[] { Receptor(603001, 6030, "Ana Mora"), Receptor(603002, 6030, "Beto Solis", correo: "beto@correo.cr"),
            Receptor(603003, 6030, "Inactivo", estado: false), Receptor(603101, 6031, "Ana de otra tienda") });
        Assert.True((await Json(http.PostAsJsonAsync("/Receptor/SaveClients", clients)))["status"]!.GetValue<bool>());
        Assert.False((await Json(http.PostAsJsonAsync("/Receptor/SaveClients", "[{")))["status"]!.GetValue<bool>());

        Task<JsonNode> List(object request) => Json(http.PostAsJsonAsync("/Receptor/List?IdContribuyente=6030&IdSucursal=001", request));
        // Only active clients of taxpayer 6030 are listed: "Inactivo" has Estado false and the
        // fourth client belongs to 6031.
        Assert.Equal(["Ana Mora", "Beto Solis"], Values((await List(new { draw = 1 }))["data"]!, "nombre"));
        // The search also matches the email, so "beto@" finds Beto Solis.
        Assert.Equal(["Beto Solis"], Values((await List(new { search = new { value = "beto@" } }))["data"]!, "nombre"));
        Assert.Equal(0, (int)(await List(new { search = new { value = "Carla" } }))["recordsFiltered"]!);

        ReceptorOtrosValore Field(int id, int idReceptor, string nombreXml) =>
            new() { IdReceptorOtrosValores = id, IdReceptor = idReceptor, Nombre = nombreXml, IdTipoCampo = "01", NombreXml = nombreXml };
        // Seeds extra fields keyed by client: two for 603001, one for 603002 and one for 6031's
        // client 603101.
        Seed(Field(603011, 603001, "OC"), Field(603012, 603001, "Prov"), Field(603013, 603002, "X"), Field(603111, 603101, "Ajeno"));
        Assert.Equal(["OC", "Prov"], Values(await Json(http.GetAsync("/ReceptorOtrosValores/GetList/603001")), "nombreXml"));
        Assert.Empty((await Json(http.GetAsync("/ReceptorOtrosValores/GetList/603099"))).AsArray());
        // 603101 belongs to taxpayer 6031: its values are not the token's taxpayer's to read.
        Assert.Empty((await Json(http.GetAsync("/ReceptorOtrosValores/GetList/603101"))).AsArray());
    }

    [Fact]
    public async Task TerminalTipoPrecioUsuarioAcceso_AnswerForTheTokensTaxpayerBranchAndUser()
    {
        // Taxpayer 6040 has one branch, "001", holding two terminals; only terminal 00002 has a
        // price type.
        var tienda = new Contribuyente { IdContribuyente = 6040, Nombre = "Tienda 6040", IdentificacionTipo = "02", IdentificacionNumero = "3101006040",
            CorreoElectronico = "t@6040.cr", CodigoPais = "506", HaciendaUsuario = "u", HaciendaContrasena = "c" };
        var sucursal = new Sucursal { IdContribuyente = 6040, IdSucursal = "001", Nombre = "Centro", IdContribuyenteNavigation = tienda };
        UsuarioAcceso Access(int id, int idUsuario, string idSucursal, bool eliminado = false) =>
            new() { IdAcceso = id, IdUsuario = idUsuario, IdContribuyente = 6040, IdSucursal = idSucursal, IdTerminal = "00001", Activo = true, Eliminado = eliminado };
        // Price types 6041 and 6042 are active in branch 001, 6043 is in branch 002 and 6044 is
        // inactive. User 6040 has access to 001, 002 and a deleted 003; user 6041 only to 001.
        Seed(new Terminal { IdContribuyente = 6040, IdSucursal = "001", IdTerminal = "00001", Nombre = "Caja 1", Sucursal = sucursal },
            new Terminal { IdContribuyente = 6040, IdSucursal = "001", IdTerminal = "00002", Nombre = "Caja 2", IdTipoPrecio = 6042, Sucursal = sucursal },
            new TipoPrecio { IdTipoPrecio = 6041, Nombre = "Detalle", Prioridad = 2, IdContribuyente = 6040, IdSucursal = "001" },
            new TipoPrecio { IdTipoPrecio = 6042, Nombre = "Mayoreo", Prioridad = 1, IdContribuyente = 6040, IdSucursal = "001" },
            new TipoPrecio { IdTipoPrecio = 6043, Nombre = "Otra sucursal", Prioridad = 1, IdContribuyente = 6040, IdSucursal = "002" },
            new TipoPrecio { IdTipoPrecio = 6044, Nombre = "Inactivo", Prioridad = 0, IdContribuyente = 6040, IdSucursal = "001", Activo = false },
            new Usuario { IdUsuario = 6040, IdContribuyente = 6040, Cedula = "106040000", Nombre = "Caja", Correo = "c@6040.cr", Contrasena = "x",
                UsuarioAccesos = { Access(6040, 6040, "001"), Access(6041, 6040, "002"), Access(6042, 6040, "003", eliminado: true) } },
            new Usuario { IdUsuario = 6041, IdContribuyente = 6040, Cedula = "106040001", Nombre = "Otro", Correo = "o@6040.cr", Contrasena = "x",
                UsuarioAccesos = { Access(6043, 6041, "001") } });
        var http = Client(6040, idUsuario: 6040);

        var terminal = await Json(http.GetAsync("/Terminal/Get/001/00002"));
        Assert.Equal("Caja 2", terminal["nombre"]!.ToString());
        Assert.Equal(6042, (int)terminal["idTipoPrecio"]!);
        Assert.Equal(HttpStatusCode.NotFound, (await http.GetAsync("/Terminal/Get/001/00009")).StatusCode);
        // The same route with a token for taxpayer 6041, which has no such terminal, gives 404;
        // without any token the request is refused with 401.
        Assert.Equal(HttpStatusCode.NotFound, (await Client(6041).GetAsync("/Terminal/Get/001/00001")).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await service.CreateClient().GetAsync("/Terminal/Get/001/00001")).StatusCode);

        var tipos = await Json(http.GetAsync("/TipoPrecio/GetByBranch"));
        Assert.True(tipos["status"]!.GetValue<bool>());
        // Ordered by Prioridad ascending, Mayoreo (1) comes before Detalle (2); the other branch's
        // type and the inactive type are left out.
        Assert.Equal(["Mayoreo", "Detalle"], Values(tipos["value"]!, "nombre"));
        // With an empty branch in the token, the endpoint answers status false.
        Assert.False((await Json(Client(6040, idSucursal: "").GetAsync("/TipoPrecio/GetByBranch")))["status"]!.GetValue<bool>());

        // The deleted access to 003 is left out, and a user with no accesses gets an empty array.
        Assert.Equal(["001", "002"], Values(await Json(http.GetAsync("/UsuarioAcceso/Find")), "idSucursal"));
        Assert.Empty((await Json(Client(6040, idUsuario: 6099).GetAsync("/UsuarioAcceso/Find"))).AsArray());
    }

    [Fact]
    public async Task Printer_InstallsListsAndTellsStatus_FirstIsDefault()
    {
        // Runs without a token. "before" captures the printers that already exist, so the test
        // checks only its own additions, appended in install order.
        var http = service.CreateClient();
        var before = (await http.GetFromJsonAsync<string[]>("/Printer/ListPrinters"))!;
        Assert.Equal(HttpStatusCode.OK, (await http.PostAsync("/Printer/InstallPrinter?printerPath=Caja-6090", null)).StatusCode);
        await http.PostAsync("/Printer/InstallPrinter?printerPath=Cocina-6090", null);

        var printers = (await http.GetFromJsonAsync<string[]>("/Printer/ListPrinters"))!;
        Assert.Equal(before.Concat(["Caja-6090", "Cocina-6090"]), printers);
        // The default printer is the first in the list. Status with no name answers for that
        // default, and a name never installed reports false.
        Assert.Equal(printers[0], await http.GetStringAsync("/Printer/DefaultPrinter"));
        Assert.Equal("true", await http.GetStringAsync("/Printer/Status?printerName=Cocina-6090"));
        Assert.Equal("true", await http.GetStringAsync("/Printer/Status"));
        Assert.Equal("false", await http.GetStringAsync("/Printer/Status?printerName=Bodega-6090"));
    }
}
