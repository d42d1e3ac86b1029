/*
 * Issues the signed JWT a user receives at login, paired with the moment it expires. GenerateToken
 * copies the user's ids, contact data, Acceso permission flags and ContribuyenteAdministracion
 * settings into string claims, with fixed defaults when either object is null. It appends ISL and
 * IdSrv only for a local service account. It then signs with HMAC-SHA256 using a key, issuer and
 * audience read from JwtSettings, and serializes the token to its compact text form. No state is
 * shared between calls.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.Tokens;
using System.Dynamic;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using ERP_Frontend.Shared.DTOs;
using ERP_Backend.Auth.Interfaces;

namespace ERP_Backend.Auth
{
    /// <summary>
    /// All per-token data comes from the UsuarioDTO argument and configuration, so the instance
    /// itself carries no user state.
    /// </summary>
    public class TokenService : ITokenService
    {
        /// <summary>
        /// Gives access to the JwtSettings section, which is queried anew for SecurityKey, Issuer
        /// and Audience each time a token is generated.
        /// </summary>
        private readonly IConfiguration _configuration;
        private readonly ILogger<TokenService> _logger;

        /// <summary>
        /// Only stores the injected services; configuration problems such as a missing key surface
        /// on the first GenerateToken call, not at construction.
        /// </summary>
        public TokenService(IConfiguration configuration, ILogger<TokenService> logger)
        {
            _configuration = configuration;
            _logger = logger;
        }
        /// <summary>
        /// Produces the token string and its expiry together. Expiration equals the exp the token
        /// carries, apart from the token storing whole seconds.
        /// </summary>
        public UserToken GenerateToken(UsuarioDTO user)
        {
            // Values are strings: bool.ToString gives "True" or "False", and MaxDescuento uses the
            // invariant culture, so 2.5 stays "2.5" under a comma-decimal culture. For nullable
            // flags, == true and ?? false give the same result: false when Acceso,
            // ContribuyenteAdministracion or Sucursal is null. Prod and DocumentoUnico instead
            // default to true, and IdTipoDocumentoPredeterminado defaults to "04". Claim throws
            // ArgumentNullException on a null value, so Contribuyente, Cedula, Correo and Nombre
            // must be present.
            var claims = new[] {
                       new Claim("FechaPago", user.Contribuyente?.FechaPago.ToString() ),
                       new Claim("IdUsuario", user.IdUsuario.ToString()),
                       new Claim("IdContribuyente", user.IdContribuyente.ToString()),
                       new Claim("CedulaUsuario", user.Cedula),
                       new Claim("Email", user.Correo),
                       new Claim("NombreUsuario", user.Nombre),
                       new Claim("IsAdministrador", user.IsAdministrador.ToString()),
                       new Claim("IsEmpleado", user.IsEmpleado.ToString()),
                       new Claim("NombreContribuyente", user.Acceso?.NombreContribuyente ?? ""),
                       new Claim("CedulaContribuyente", user.Acceso?.CedulaContribuyente ?? ""),
                       new Claim("IdSucursal", user.Acceso?.IdSucursal ?? ""),
                       new Claim("IdTerminal", user.Acceso?.IdTerminal ?? ""),
                       new Claim("Supervisor", (user.Acceso?.Supervisor ?? false).ToString()),
                       new Claim("MaxDescuento", (user.Acceso?.MaxDescuento ?? 0).ToString(System.Globalization.CultureInfo.InvariantCulture)),
                       new Claim("Inventario", (user.Acceso?.Inventario ?? false).ToString()),
                       new Claim("CuentasPorCobrar", (user.Acceso?.CuentasPorCobrar ?? false).ToString()),
                       new Claim("CuentasPorPagar", (user.Acceso?.CuentasPorPagar ?? false).ToString()),
                       new Claim("Facturar", (user.Acceso?.Facturar ?? false).ToString()),
                       new Claim("Devolucion", (user.Acceso?.Devolucion ?? false).ToString()),
                       new Claim("Cierre", (user.Acceso?.Cierre ?? false).ToString()),
                       new Claim("RcBorrarLineas", (user.Acceso?.RcBorrarLineas ?? false).ToString()),
                       new Claim("PermiteAnularDocumentos", (user.Acceso?.PermiteAnularDocumentos ?? false).ToString()),
                       new Claim("SoloAccesoLocal", (user.Acceso?.SoloAccesoLocal ?? false).ToString()),
                       new Claim("Consig", (user.Acceso?.Consignaciones ?? false).ToString()),
                       new Claim("Prod", (user.Acceso?.Productos ?? true).ToString()),
                       new Claim("In", (user.Acceso?.Informes ?? false).ToString()),
                       new Claim("BEPL", (user.Acceso?.BloquearEnCadaPedidoLocal == true).ToString()),
                       new Claim("BEF", (user.Acceso?.BloquearEnCadaFactura == true).ToString()),
                       new Claim("Prov", (user.Acceso?.Proveedores == true).ToString()),
                       new Claim("Cli", (user.Acceso?.Clientes == true).ToString()),
                       new Claim("LCC", (user.Acceso?.ListaCierreCaja == true).ToString()),
                       new Claim("Prof", (user.Acceso?.Proformas == true).ToString()),
                       new Claim("Ped", (user.Acceso?.Pedidos == true).ToString()),
                       new Claim("LPedL", (user.Acceso?.ListaPedidosLocales == true).ToString()),
                       new Claim("IPedL", (user.Acceso?.IngresarPedidosLocales == true).ToString()),
                       new Claim("FPL", (user.Acceso?.FacturarPedidosLocales == true).ToString()),
                       new Claim("EPL", (user.Acceso?.EliminarPedidosLocales == true).ToString()),
                       new Claim("OJalvofen", (user.Acceso?.OpcionesJalvofen == true).ToString()),
                       new Claim("ProdE", (user.Acceso?.ProductosEditar == true).ToString()),
                       new Claim("CliE", (user.Acceso?.ClientesEditar == true).ToString()),
                       new Claim("LF", (user.Acceso?.ListaFacturas == true).ToString()),
                       new Claim("BCC", (user.Acceso?.BloqueoCierreCaja == true).ToString()),
                       new Claim("PT", (user.Acceso?.PedidosTemporales == true).ToString()),
                       new Claim("PB", (user.Acceso?.PedidosBorrar == true).ToString()),
                       new Claim("Db", (user.Acceso?.Dashboard == true).ToString()),
                       new Claim("EFC", (user.Acceso?.EditaFacturaCompra == true).ToString()),
                       new Claim("U",  (user.Acceso?.Usuarios == true).ToString()),
                       new Claim("S",  (user.Acceso?.Sucursales == true).ToString()),
                       new Claim("EP",  (user.Acceso?.EliminaProformas == true).ToString()),
                       new Claim("ATF",  (user.Acceso?.AplicaTomaFisica == true).ToString()),
                       new Claim("PEPV",  (user.Acceso?.PermiteEditarPrecioVenta ?? false).ToString()),
                       new Claim("GNF",  (user.Acceso?.GastosNoFacturados == true).ToString()),
                       new Claim("RF",  (user.Acceso?.ReportesFinancieros == true).ToString()),
                       new Claim("PEE",  (user.Acceso?.PermiteEditarExistencias == true).ToString()),
                       new Claim("DP",  (user.Acceso?.DevolucionProveedores == true).ToString()),
                       new Claim("PCD",  (user.Acceso?.PermiteClonarDocumentos == true).ToString()),
                       new Claim("VP",  (user.Acceso?.VinculacionProductos == true).ToString()),
                       new Claim("RSAC",  (user.Acceso?.RequiereSupervisorAbrirCajon == true).ToString()),
                       new Claim("InfoDeSucursalEnTiquetes",  (user.Acceso?.Sucursal?.InfoDeSucursalEnTiquetes == true).ToString()),
                       new Claim("RegimenSimplificado",  (user.ContribuyenteAdministracion?.RegimenSimplificado ?? false).ToString()),
                       new Claim("Suscripciones",  (user.ContribuyenteAdministracion?.Suscripciones == true).ToString()),
                       new Claim("IdTipoDocumentoPredeterminado", user.ContribuyenteAdministracion?.IdTipoDocumentoPredeterminado ?? "04"),
                       new Claim("TiqueteCSS", user.ContribuyenteAdministracion?.TiqueteCSS ?? ""),
                       new Claim("DocumentoUnico",  (user.ContribuyenteAdministracion?.DocumentoUnico ?? true).ToString()),
                       new Claim("PermiteEditarPrecios",  (user.ContribuyenteAdministracion?.PermiteEditarPrecios == true).ToString()),
                       new Claim("ClienteCreditoCondicionV",  (user.ContribuyenteAdministracion?.ClienteCreditoCondicionV == true).ToString()),
                       new Claim("SeleccionaSiEsElectronico",  (user.ContribuyenteAdministracion?.SeleccionaSiEsElectronico == true).ToString()),
                       new Claim("UsaProcesosJalvofen",  (user.ContribuyenteAdministracion?.UsaProcesosJalvofen == true).ToString()),
                       new Claim("HabilitaPedidos",  (user.ContribuyenteAdministracion?.HabilitaPedidos == true).ToString()),
                       new Claim("SepararPorSucursal",  (user.ContribuyenteAdministracion?.SepararPorSucursal == true).ToString()),
                       new Claim("IpC",  (user.ContribuyenteAdministracion?.IngresoPorCajas == true).ToString()),
                       new Claim("ROV",  (user.ContribuyenteAdministracion?.ReceptorOtrosValores == true).ToString()),
                       new Claim("HC",  (user.ContribuyenteAdministracion?.HabilitaConsignaciones == true).ToString()),
                       new Claim("HD",  (user.ContribuyenteAdministracion?.HabilitaDescuentos == true).ToString()),
                       new Claim("HPT",  (user.ContribuyenteAdministracion?.HabilitaPedidosTemporales == true).ToString()),
                       new Claim("HOD",  (user.ContribuyenteAdministracion?.HabilitaOrigenDocumento == true).ToString()),
                       new Claim("HVP",  (user.ContribuyenteAdministracion?.HabilitaVinculacionProductos == true).ToString()),
                       
                   };

            // Widened to IEnumerable so the optional claims can be chained on with Concat; nothing
            // is copied until JwtSecurityToken enumerates the sequence.
            IEnumerable<Claim> allClaims = claims;

            // Users that are not a local service get no ISL or IdSrv claim at all, so an absent
            // claim, not a False value, marks them.
            if (user.IsServicioLocal)
            {
                 // Nullable ToString gives "" when IdServicioLocal has no value, so IdSrv can be
                 // an empty string, which Claim accepts.
                 allClaims = allClaims.Concat(new[] { new Claim("ISL", "True"), new Claim("IdSrv", user.IdServicioLocal.ToString()) });
            }

            // UTF-8 bytes of JwtSettings:SecurityKey. A missing entry makes GetBytes throw
            // ArgumentNullException, and any party verifying tokens must derive the same bytes.
            var key = Encoding.UTF8.GetBytes(_configuration.GetSection("JwtSettings")["SecurityKey"]);
            // Wraps the raw bytes so the same secret can both sign and validate.
            var symmetricKey = new SymmetricSecurityKey(key);
            // SecurityAlgorithms.HmacSha256 is written into the header as alg "HS256".
            var credentials = new SigningCredentials(symmetricKey, SecurityAlgorithms.HmacSha256);
            // A fixed 16-hour lifetime measured in UTC. Example: issued at 08:00 UTC, the token
            // expires at 00:00 UTC the next day.
            var expires = DateTime.UtcNow.AddHours(16);
            //Se configura Issuer y audiance para realizar esos validaciones.
            JwtSecurityToken jwtToken = new(
                issuer: _configuration.GetSection("JwtSettings")["Issuer"],
                audience: _configuration.GetSection("JwtSettings")["Audience"],
                claims: allClaims,
                notBefore: DateTime.UtcNow,
                expires: expires,
                signingCredentials: credentials
            );
            // A new handler serializes the token to header.payload.signature text, returned with
            // the same expires value placed in the token.
            return new()
            {
                Token = new JwtSecurityTokenHandler().WriteToken(jwtToken),
                Expiration = expires
            };
        }
    }
}
