/*
 * Turns a UsuarioDTO into a signed JWT for login and returns it with its expiry time.
 * GenerateToken flattens the user's identity, the per-user access flags in Acceso and the taxpayer
 * settings in ContribuyenteAdministracion into a fixed set of string claims. A local service
 * account gets two more claims. The claims are then signed with an HMAC-SHA256 key from the
 * JwtSettings configuration section and given an issuer, an audience and a 16-hour lifetime.
 * Nothing is kept between calls, and every setting is read from configuration each time a token is
 * made.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Text;
using ERP_Backend.Auth.Interfaces;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Extensions;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.Tokens;

namespace ERP_Backend.Auth;


/// <summary>
/// Holds no per-user state beyond its two injected services, so a single instance can issue tokens
/// for different users.
/// </summary>
public class TokenService : ITokenService
{
    /// <summary>
    /// Supplies the JwtSettings section. Its SecurityKey, Issuer and Audience entries are looked up
    /// on every GenerateToken call, not once here.
    /// </summary>
    private readonly IConfiguration _configuration;
    private readonly ILogger<TokenService> _logger;

    /// <summary>
    /// Both dependencies are stored as given and no setting is read or checked here, so a missing
    /// JwtSettings entry only shows up when the first token is made.
    /// </summary>
    public TokenService(IConfiguration configuration, ILogger<TokenService> logger)
    {
        _configuration = configuration;
        _logger = logger;
    }

    /// <summary>
    /// Builds the claim list, optionally extends it, signs it and serializes it. The returned
    /// Expiration is the same instant used as the token's expiry, so a caller can schedule renewal
    /// without decoding the token.
    /// </summary>
    public UserToken GenerateToken(UsuarioDTO user)
    {
        // Every value is a string: booleans render as "True" or "False", and MaxDescuento uses the
        // invariant culture, so 2.5 is written "2.5" even under a comma-decimal culture. When
        // Acceso or ContribuyenteAdministracion is null, flags fall back to false, text to "" and
        // MaxDescuento to 0. The exceptions are Prod and DocumentoUnico, which default to true,
        // and IdTipoDocumentoPredeterminado, which defaults to "04". Claim throws
        // ArgumentNullException on a null value, so Contribuyente, Cedula, Correo and Nombre must
        // be set.
        var claims = new[] {
                    new Claim("FechaPago", user.Contribuyente?.FechaPago.ToString()),
                    new Claim("IdUsuario", $"{user.IdUsuario}"),
                    new Claim("IdContribuyente", $"{user.IdContribuyente}"),
                    new Claim("CedulaUsuario", user.Cedula),
                    new Claim("Email", user.Correo),
                    new Claim("NombreUsuario", user.Nombre),
                    new Claim("IsAdministrador", $"{user.IsAdministrador}"),
                    new Claim("IsEmpleado", $"{user.IsEmpleado}"),

                    new Claim("NombreContribuyente", user.Acceso?.NombreContribuyente ?? ""),
                    new Claim("CedulaContribuyente", user.Acceso?.CedulaContribuyente ?? ""),
                    new Claim("IdSucursal", user.Acceso?.IdSucursal ?? ""),
                    new Claim("IdTerminal", user.Acceso?.IdTerminal ?? ""),
                    new Claim("Supervisor", $"{user.Acceso?.Supervisor ?? false}"),
                    new Claim("MaxDescuento", (user.Acceso?.MaxDescuento ?? 0m).ToString(CultureInfo.InvariantCulture)),
                    new Claim("Inventario", $"{user.Acceso?.Inventario ?? false}"),
                    new Claim("CuentasPorCobrar", $"{user.Acceso?.CuentasPorCobrar ?? false}"),
                    new Claim("CuentasPorPagar", $"{user.Acceso?.CuentasPorPagar ?? false}"),
                    new Claim("Facturar", $"{user.Acceso?.Facturar ?? false}"),
                    new Claim("Devolucion", $"{user.Acceso?.Devolucion ?? false}"),
                    new Claim("Cierre", $"{user.Acceso?.Cierre ?? false}"),
                    new Claim("RcBorrarLineas", $"{user.Acceso?.RcBorrarLineas ?? false}"),
                    new Claim("PermiteAnularDocumentos", $"{user.Acceso?.PermiteAnularDocumentos ?? false}"),
                    new Claim("SoloAccesoLocal", $"{user.Acceso?.SoloAccesoLocal ?? false}"),
                    new Claim("Consig", $"{user.Acceso?.Consignaciones ?? false}"),
                    new Claim("Prod", $"{user.Acceso?.Productos ?? true}"),
                    new Claim("In", $"{user.Acceso?.Informes ?? false}"),
                    new Claim("BEPL", $"{user.Acceso?.BloquearEnCadaPedidoLocal ?? false}"),
                    new Claim("BEF", $"{user.Acceso?.BloquearEnCadaFactura ?? false}"),
                    new Claim("Prov", $"{user.Acceso?.Proveedores ?? false}"),
                    new Claim("Cli", $"{user.Acceso?.Clientes ?? false}"),
                    new Claim("LCC", $"{user.Acceso?.ListaCierreCaja ?? false}"),
                    new Claim("Prof", $"{user.Acceso?.Proformas ?? false}"),
                    new Claim("Ped", $"{user.Acceso?.Pedidos ?? false}"),
                    new Claim("LPedL", $"{user.Acceso?.ListaPedidosLocales ?? false}"),
                    new Claim("IPedL", $"{user.Acceso?.IngresarPedidosLocales ?? false}"),
                    new Claim("FPL", $"{user.Acceso?.FacturarPedidosLocales ?? false}"),
                    new Claim("EPL", $"{user.Acceso?.EliminarPedidosLocales ?? false}"),
                    new Claim("OJalvofen", $"{user.Acceso?.OpcionesJalvofen ?? false}"),
                    new Claim("ProdE", $"{user.Acceso?.ProductosEditar ?? false}"),
                    new Claim("CliE", $"{user.Acceso?.ClientesEditar ?? false}"),
                    new Claim("LF", $"{user.Acceso?.ListaFacturas ?? false}"),
                    new Claim("BCC", $"{user.Acceso?.BloqueoCierreCaja ?? false}"),
                    new Claim("PT", $"{user.Acceso?.PedidosTemporales ?? false}"),
                    new Claim("PB", $"{user.Acceso?.PedidosBorrar ?? false}"),
                    new Claim("Db", $"{user.Acceso?.Dashboard ?? false}"),
                    new Claim("EFC", $"{user.Acceso?.EditaFacturaCompra ?? false}"),
                    new Claim("U", $"{user.Acceso?.Usuarios ?? false}"),
                    new Claim("S", $"{user.Acceso?.Sucursales ?? false}"),
                    new Claim("EP", $"{user.Acceso?.EliminaProformas ?? false}"),
                    new Claim("ATF", $"{user.Acceso?.AplicaTomaFisica ?? false}"),
                    new Claim("PEPV", $"{user.Acceso?.PermiteEditarPrecioVenta ?? false}"),
                    new Claim("GNF", $"{user.Acceso?.GastosNoFacturados ?? false}"),
                    new Claim("RF", $"{user.Acceso?.ReportesFinancieros ?? false}"),
                    new Claim("PEE", $"{user.Acceso?.PermiteEditarExistencias ?? false}"),
                    new Claim("DP", $"{user.Acceso?.DevolucionProveedores ?? false}"),
                    new Claim("PCD", $"{user.Acceso?.PermiteClonarDocumentos ?? false}"),
                    new Claim("VP", $"{user.Acceso?.VinculacionProductos ?? false}"),
                    new Claim("RSAC", $"{user.Acceso?.RequiereSupervisorAbrirCajon ?? false}"),
                    new Claim("RSEP", $"{user.Acceso?.RequiereSupervisorEditarPrecio ?? false}"),
                    new Claim("InfoDeSucursalEnTiquetes", $"{user.Acceso?.Sucursal?.InfoDeSucursalEnTiquetes ?? false}"),

                    new Claim("RegimenSimplificado", $"{user.ContribuyenteAdministracion?.RegimenSimplificado ?? false}"),
                    new Claim("Suscripciones", $"{user.ContribuyenteAdministracion?.Suscripciones ?? false}"),
                    new Claim("IdTipoDocumentoPredeterminado", user.ContribuyenteAdministracion?.IdTipoDocumentoPredeterminado ?? "04"),
                    new Claim("TiqueteCSS", user.ContribuyenteAdministracion?.TiqueteCSS ?? ""),
                    new Claim("DocumentoUnico", $"{(user.ContribuyenteAdministracion?.DocumentoUnico ?? true)}"),
                    new Claim("PermiteEditarPrecios", $"{user.ContribuyenteAdministracion?.PermiteEditarPrecios ?? false}"),
                    new Claim("ClienteCreditoCondicionV", $"{user.ContribuyenteAdministracion?.ClienteCreditoCondicionV ?? false}"),
                    new Claim("SeleccionaSiEsElectronico", $"{user.ContribuyenteAdministracion?.SeleccionaSiEsElectronico ?? false}"),
                    new Claim("UsaProcesosJalvofen", $"{user.ContribuyenteAdministracion?.UsaProcesosJalvofen ?? false}"),
                    new Claim("HabilitaPedidos", $"{user.ContribuyenteAdministracion?.HabilitaPedidos ?? false}"),
                    new Claim("SepararPorSucursal", $"{user.ContribuyenteAdministracion?.SepararPorSucursal ?? false}"),
                    new Claim("IpC", $"{user.ContribuyenteAdministracion?.IngresoPorCajas ?? false}"),
                    new Claim("ROV", $"{user.ContribuyenteAdministracion?.ReceptorOtrosValores ?? false}"),
                    new Claim("HC", $"{user.ContribuyenteAdministracion?.HabilitaConsignaciones ?? false}"),
                    new Claim("HD", $"{user.ContribuyenteAdministracion?.HabilitaDescuentos ?? false}"),
                    new Claim("HPT", $"{user.ContribuyenteAdministracion?.HabilitaPedidosTemporales ?? false}"),
                    new Claim("HOD", $"{user.ContribuyenteAdministracion?.HabilitaOrigenDocumento ?? false}"),
                    new Claim("HVP", $"{user.ContribuyenteAdministracion?.HabilitaVinculacionProductos ?? false}"),
                };

        // Typed as IEnumerable so Concat can append the local-service claims without copying the
        // array; the sequence is enumerated only when the token is built.
        IEnumerable<Claim> rclaims = claims;

        // For other users neither ISL nor IdSrv appears in the token at all; they are not written
        // as False.
        if (user.IsServicioLocal)
        {
            // GetValueOrDefault turns a missing IdServicioLocal into its type's default value, so
            // IdSrv never carries an empty string here.
            rclaims = rclaims.Concat(new[]{
                      new Claim("ISL", "True"),
                      new Claim("IdSrv", $"{user.IdServicioLocal.GetValueOrDefault()}"),
                });
        }

        // Create the JWT token
        byte[] securityKeyBytes = Encoding.UTF8.GetBytes(_configuration.GetSection("JwtSettings")["SecurityKey"]);
        // The key is the UTF-8 bytes of JwtSettings:SecurityKey. A missing entry makes GetBytes
        // throw ArgumentNullException, and a verifier must use the same bytes to accept the
        // signature.
        var key = new SymmetricSecurityKey(securityKeyBytes);
        // "HS256" is the JWS name for HMAC-SHA256, so the same symmetric key both signs and
        // verifies the token.
        var creds = new SigningCredentials(key, "HS256");

        // Token Expiration
        var expires = DateTime.UtcNow.AddHours(16);

        // Create the token
        var token = new JwtSecurityToken(
            _configuration.GetSection("JwtSettings")["Issuer"],
            _configuration.GetSection("JwtSettings")["Audience"],
            rclaims,
            DateTime.UtcNow,
            expires,
            creds
        );

        // WriteToken produces the compact header.payload.signature string. Example: a token made
        // at 08:00 UTC carries nbf 08:00 and exp 00:00 the next day, and that same expiry is
        // returned beside it.
        return new()
        {
            Token = new JwtSecurityTokenHandler().WriteToken(token),
            Expiration = expires
        };
    }
}
