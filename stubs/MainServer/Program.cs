/*
 * Stand-in for the main ERP server (the service's BaseUrl), which can't be had here. It serves
 * only what the ERP Service calls, from the records of a JSON file (data.json beside it, or the
 * file named by the DataFile setting), read anew on every request so an edited record arrives on
 * the next sync:
 *   POST api/Authentication/LoginUsingAccessCode  access-code login of a taxpayer; answers a JWT
 *        made by ERP_Backend.Auth's TokenService with the same JwtSettings key, or 401.
 *   POST api/Authentication/RegenerateToken       a fresh token for a still valid one.
 *   GET  api/{Kind}/ListSync?date=&page=          records of the token's taxpayer changed after
 *        the date (also read from lastSyncDate), 50 to a page (page 1 first), an empty page past the end.
 *   GET  api/Producto/SyncProduct, api/Receptor/SyncClient, POST api/Receptor/SyncClient/{id}
 *        one record by id.
 *   POST api/Factura/Post                         keeps (received-invoices.json) and logs it.
 */
using System.Globalization;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using ERP_Backend.Auth;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Utilities;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.IdentityModel.Tokens;

var builder = WebApplication.CreateBuilder(args);
var key = builder.Configuration["JwtSettings:SecurityKey"]
          ?? throw new InvalidOperationException("JwtSettings:SecurityKey is missing.");
builder.Services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme).AddJwtBearer(o =>
{
    o.MapInboundClaims = false;
    o.TokenValidationParameters = new()
    {
        ValidateIssuer = false,
        ValidateAudience = false,
        IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(key)),
        ClockSkew = TimeSpan.Zero
    };
});
builder.Services.AddAuthorization();
builder.Services.AddTransient<TokenService>();
var app = builder.Build();
app.UseAuthentication();
app.UseAuthorization();

const int PageSize = 50;
var dataFile = app.Configuration["DataFile"] ?? Path.Combine(AppContext.BaseDirectory, "data.json");
var receivedFile = app.Configuration["ReceivedFile"] ?? Path.Combine(AppContext.BaseDirectory, "received-invoices.json");
var idFields = new Dictionary<string, string>
{
    ["Producto"] = "IdProducto", ["Receptor"] = "IdReceptor", ["Descuento"] = "IdDescuento",
    ["Contribuyente"] = "IdContribuyente", ["ActividadEconomica"] = "IdActividadEconomica",
    ["Usuario"] = "IdUsuario", ["TipoPrecio"] = "IdTipoPrecio", ["OrigenDocumento"] = "IdOrigenDocumento",
    ["PresentacionProducto"] = "IdPresentacion"
};
var fileLock = new object();

JsonObject ReadData()
{
    lock (fileLock) return JsonNode.Parse(File.ReadAllText(dataFile))!.AsObject();
}

IEnumerable<JsonObject> Records(JsonObject data, string kind) =>
    (data[kind] as JsonArray ?? new JsonArray()).OfType<JsonObject>();

DateTime? ChangedAt(JsonObject record) =>
    DateTime.TryParse((string?)(record["FechaModifica"] ?? record["FechaRegistro"]), CultureInfo.InvariantCulture,
        DateTimeStyles.None, out var d) ? d : null;

// A record belongs to the caller when it names no taxpayer or names the token's one.
bool OwnedBy(JsonObject record, int idContribuyente) =>
    record["IdContribuyente"] is not JsonValue v || v.GetValue<int>() == idContribuyente;

int TaxpayerOf(HttpContext http) =>
    int.TryParse(http.User.FindFirst("IdContribuyente")?.Value, out var id) ? id : 0;

UserToken MakeToken(JsonObject data, int idContribuyente, string? idSucursal, string? idTerminal)
{
    var contribuyente = Records(data, "Contribuyente").FirstOrDefault(c => (int?)c["IdContribuyente"] == idContribuyente);
    var nombre = (string?)contribuyente?["Nombre"] ?? "";
    var cedula = (string?)contribuyente?["IdentificacionNumero"] ?? "";
    var user = new UsuarioDTO
    {
        IdContribuyente = idContribuyente,
        Cedula = cedula,
        Nombre = nombre,
        Correo = (string?)contribuyente?["CorreoElectronico"] ?? "",
        IsServicioLocal = true,
        Contribuyente = new ContribuyenteDTO { IdContribuyente = idContribuyente, Nombre = nombre,
            FechaPago = DateTime.TryParse((string?)contribuyente?["FechaPago"], CultureInfo.InvariantCulture, DateTimeStyles.None, out var pago) ? pago : DateTime.Today },
        Acceso = new UsuarioAccesoDTO
        {
            IdContribuyente = idContribuyente,
            IdSucursal = idSucursal ?? "",
            IdTerminal = idTerminal ?? "",
            NombreContribuyente = nombre,
            CedulaContribuyente = cedula
        }
    };
    return app.Services.GetRequiredService<TokenService>().GenerateToken(user);
}

app.MapPost("/api/Authentication/LoginUsingAccessCode", (AuthenticationRequestByAccessCodeDTO request, ILogger<Program> log) =>
{
    var data = ReadData();
    var acceso = Records(data, "CodigosAcceso").FirstOrDefault(a => (int?)a["IdContribuyente"] == request.IdContribuyente);
    if (acceso is null || string.IsNullOrEmpty(request.AccessCode) || (string?)acceso["CodigoAcceso"] != request.AccessCode)
    {
        log.LogWarning("Login refused for taxpayer {Id}", request.IdContribuyente);
        return Results.Json(new AuthenticationResponseDTO { authenticated = false, message = "Código de acceso inválido" }, statusCode: 401);
    }
    log.LogInformation("Login of taxpayer {Id}", request.IdContribuyente);
    return Results.Json(new AuthenticationResponseDTO
    {
        authenticated = true,
        token = MakeToken(data, request.IdContribuyente!.Value, request.IdSucursal, request.IdTerminal)
    });
});

app.MapPost("/api/Authentication/RegenerateToken", (TokenInfo info, HttpContext http) =>
    TaxpayerOf(http) == info.IdContribuyente && info.IdContribuyente != 0
        ? Results.Json(MakeToken(ReadData(), info.IdContribuyente, info.IdSucursal, info.IdTerminal))
        : Results.Json(new UserToken(), statusCode: 401)).RequireAuthorization();

app.MapGet("/api/{kind}/ListSync", (string kind, string? date, string? lastSyncDate, int page, HttpContext http) =>
{
    if (!idFields.ContainsKey(kind)) return Results.NotFound();
    if (!DateTime.TryParse(date ?? lastSyncDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out var since))
        return Results.BadRequest("date");
    var idContribuyente = TaxpayerOf(http);
    // Any other non-empty query value (such as idSucursal) filters the records that carry that field.
    var filters = http.Request.Query.Where(q => q.Key is not ("date" or "lastSyncDate" or "page") && !string.IsNullOrEmpty(q.Value)).ToList();
    var changed = Records(ReadData(), kind)
        .Where(r => OwnedBy(r, idContribuyente) && ChangedAt(r) is { } d && d > since)
        .Where(r => filters.All(f => r.FirstOrDefault(p => string.Equals(p.Key, f.Key, StringComparison.OrdinalIgnoreCase)).Value is not JsonValue v
                                     || v.ToString() == f.Value.ToString()))
        .OrderBy(r => ChangedAt(r))
        .Skip((Math.Max(page, 1) - 1) * PageSize).Take(PageSize)
        .ToList();
    return Results.Json(changed);
}).RequireAuthorization();

IResult One(string kind, long id, HttpContext http) =>
    Results.Json(Records(ReadData(), kind)
        .Where(r => OwnedBy(r, TaxpayerOf(http)) && r[idFields[kind]]?.ToString() == id.ToString()).ToList());

app.MapGet("/api/Producto/SyncProduct", (long idProducto, HttpContext http) => One("Producto", idProducto, http)).RequireAuthorization();
app.MapGet("/api/Receptor/SyncClient", (long idReceptor, HttpContext http) => One("Receptor", idReceptor, http)).RequireAuthorization();
app.MapPost("/api/Receptor/SyncClient/{idReceptor:long}", (long idReceptor, HttpContext http) => One("Receptor", idReceptor, http)).RequireAuthorization();

app.MapPost("/api/Factura/Post", async (HttpContext http, ILogger<Program> log) =>
{
    var factura = await JsonNode.ParseAsync(http.Request.Body) as JsonObject;
    if (factura is null) return Results.BadRequest(new GlobalResult { Status = false, Message = "Factura vacía" });
    // An invoice without detail lines is refused the way the server refuses an invalid document.
    if (factura["DetalleFacturas"] is not JsonArray { Count: > 0 } && factura["detalleFacturas"] is not JsonArray { Count: > 0 })
    {
        log.LogWarning("Factura rechazada sin líneas: IdFacturaOffline {Id}", factura["IdFacturaOffline"] ?? factura["idFacturaOffline"]);
        return Results.Json(new GlobalResult { Status = false, StatusCode = 400, Message = "La factura no tiene líneas de detalle." });
    }
    lock (fileLock)
    {
        var kept = File.Exists(receivedFile) ? JsonNode.Parse(File.ReadAllText(receivedFile))!.AsArray() : new JsonArray();
        kept.Add(factura.DeepClone());
        File.WriteAllText(receivedFile, kept.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
    }
    log.LogInformation("Factura recibida: IdFacturaOffline {Id}, taxpayer {Contribuyente}", factura["IdFacturaOffline"] ?? factura["idFacturaOffline"], TaxpayerOf(http));
    return Results.Json(new GlobalResult { Status = true, StatusCode = 200, Message = "Factura recibida" });
}).RequireAuthorization();

app.Run();
