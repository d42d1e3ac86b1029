/*
 * Extension methods on ControllerBase that turn the current request into DTOs: one takes the
 * client IP and User-Agent from the connection and headers, the other rebuilds the signed-in
 * user's identity, access rights and taxpayer settings from the claims on controller.User. Both
 * read only the calling controller's request state and keep nothing between calls.
 * GetLoginRequestInfo reads controller.HttpContext directly, so it must be called while a request
 * is being handled.
 */
using ERP_Backend.Shared.Helpers;
using ERP_Frontend.Shared.DTOs;
using Microsoft.AspNetCore.Mvc;
using System.Security.Claims;

namespace ERP_Backend.Shared.Extensions
{
    /// <summary>
    /// Declared static so its methods can be extension methods. Inside this namespace the name
    /// Controller resolves to this class rather than to the MVC base class.
    /// </summary>
    public static class Controller
    {
        /// <summary>
        /// Either field may be null: the IP when there is no remote address and no forwarding
        /// header, and the User-Agent when that header is absent.
        /// </summary>
        public static LoginRequestInfoDTO GetLoginRequestInfo(this ControllerBase controller)
        {
            var httpContext = controller.HttpContext;

            // IP address (consider proxy support)
            string? ip = httpContext.Connection.RemoteIpAddress?.ToString();
            if (httpContext.Request.Headers.TryGetValue("X-Forwarded-For", out var forwarded))
                ip = forwarded.FirstOrDefault()?.Split(',').FirstOrDefault()?.Trim();

            // User-Agent
            string? userAgent = httpContext.Request.Headers["User-Agent"].FirstOrDefault();

            // Return a new DTO
            return new LoginRequestInfoDTO
            {
                IpAddress = ip,
                UserAgent = userAgent
            };
        }

        /// <summary>
        /// Each value comes from the first claim whose type matches exactly and case-sensitively. A
        /// missing string claim gives null, a missing flag gives false and MaxDescuento gives 0.
        /// Convert.ToBoolean accepts only "true" or "false" in any case and throws FormatException
        /// on text such as "1". MaxDescuento is parsed with the invariant culture, so "12.5" gives
        /// 12.5m, while "12,5" does not parse as twelve and a half.
        /// </summary>
        public static UsuarioDTO GetUser(this ControllerBase controller)
        {
            var user = controller.User;
            // A principal with no claims still passes this check, and every field then takes the
            // defaults above.
            if (user != null)
            {
                // A missing or non-numeric claim leaves 0. The parsed value is reused for both
                // UsuarioDTO.IdContribuyente and Acceso.IdContribuyente, so the two always agree.
                int.TryParse(user?.Claims?.FirstOrDefault(x => x.Type == "IdContribuyente")?.Value, out int idContribuyente);
                int.TryParse(user?.Claims?.FirstOrDefault(x => x.Type == "IdUsuario")?.Value, out int idUsuario);
                // Several claim types are short codes such as "ISL", "DP" or "HVP". Each fills
                // only the property it is assigned to, and a claim spelled any other way is
                // treated as absent.
                return new UsuarioDTO
                {
                    IdUsuario = idUsuario,
                    IdContribuyente = idContribuyente,
                    Cedula = user?.Claims?.FirstOrDefault(x => x.Type == "CedulaUsuario")?.Value,
                    Correo = user?.Claims?.FirstOrDefault(x => x.Type == "Email")?.Value,
                    Nombre = user?.Claims?.FirstOrDefault(x => x.Type == "NombreUsuario")?.Value,
                    IsAdministrador = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "IsAdministrador")?.Value ?? "false"),
                    IsEmpleado = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "IsEmpleado")?.Value ?? "false"),
                    IsServicioLocal = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "ISL")?.Value ?? "false"),
                    Acceso = new UsuarioAccesoDTO
                    {
                        IdContribuyente = idContribuyente,
                        IdTerminal = user?.Claims?.FirstOrDefault(x => x.Type == "IdTerminal")?.Value,
                        IdSucursal = user?.Claims?.FirstOrDefault(x => x.Type == "IdSucursal")?.Value,
                        Supervisor = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "Supervisor")?.Value ?? "false"),
                        MaxDescuento = Convert.ToDecimal(user?.Claims?.FirstOrDefault(x => x.Type == "MaxDescuento")?.Value ?? "0", System.Globalization.CultureInfo.InvariantCulture),
                        Inventario = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "Inventario")?.Value ?? "false"),
                        CuentasPorCobrar = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "CuentasPorCobrar")?.Value ?? "false"),
                        CuentasPorPagar = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "CuentasPorPagar")?.Value ?? "false"),
                        Facturar = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "Facturar")?.Value ?? "false"),
                        Devolucion = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "Devolucion")?.Value ?? "false"),
                        DevolucionProveedores = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "DP")?.Value ?? "false"),
                        Cierre = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "Cierre")?.Value ?? "false"),
                        PermiteAnularDocumentos = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "PermiteAnularDocumentos")?.Value ?? "false"),
                        VinculacionProductos = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "VP")?.Value ?? "false"),
                        NombreContribuyente = user?.Claims?.FirstOrDefault(x => x.Type == "NombreContribuyente")?.Value,
                        CedulaContribuyente = user?.Claims?.FirstOrDefault(x => x.Type == "CedulaContribuyente")?.Value,
                        PermiteEditarExistencias = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "PEE")?.Value ?? "false"),
                        RequiereSupervisorAbrirCajon = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "RSAC")?.Value ?? "false")
                    },
                    ContribuyenteAdministracion = new ContribuyenteAdministracionDTO
                    {
                        RegimenSimplificado = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "RegimenSimplificado")?.Value ?? "false"),
                        Suscripciones = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "Suscripciones")?.Value ?? "false"),
                        PermiteEditarPrecios = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "PermiteEditarPrecios")?.Value ?? "false"),
                        ClienteCreditoCondicionV = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "ClienteCreditoCondicionV")?.Value ?? "false"),
                        SeleccionaSiEsElectronico = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "SeleccionaSiEsElectronico")?.Value ?? "false"),
                        UsaProcesosJalvofen = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "UsaProcesosJalvofen")?.Value ?? "false"),
                        SepararPorSucursal = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "SepararPorSucursal")?.Value ?? "false"),
                        IngresoPorCajas = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "IpC")?.Value ?? "false"),
                        HabilitaConsignaciones = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "HC")?.Value ?? "false"),
                        HabilitaDescuentos = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "HD")?.Value ?? "false"),
                        HabilitaVinculacionProductos = Convert.ToBoolean(user?.Claims?.FirstOrDefault(x => x.Type == "HVP")?.Value ?? "false")
                    }
                };
            }
            else
            {
                // Reached only when there is no principal at all. The result then holds whatever
                // defaults UsuarioDTO itself sets.
                return new UsuarioDTO();
            }
        }
    }
}
