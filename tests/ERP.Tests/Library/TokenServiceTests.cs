/*
 * Round-trips a user through a JWT. TokenService signs the token from the JwtSettings section of
 * the configuration, and JwtSecurityTokenHandler validates it with the same key, issuer and
 * audience. The resulting principal is placed on a controller's HttpContext so the GetUser
 * extension can rebuild the user from its claims. The asserts cover identity, flags, branch access
 * and the taxpayer's name and id.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Text;
using ERP_Backend.Auth;
using ERP_Backend.Shared.Extensions;
using ERP_Frontend.Shared.DTOs;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.IdentityModel.Tokens;
using Xunit;

namespace ERP.Tests.Library;

public class TokenServiceTests
{
    /// <summary>
    /// Empty controller, needed because GetUser is an extension over ControllerBase that reads the
    /// user from its context.
    /// </summary>
    private sealed class AnyController : ControllerBase { }

    /// <summary>
    /// The same text signs in the service and validates here, so any mismatch would make
    /// ValidateToken throw.
    /// </summary>
    private const string Key = "clave-de-prueba-de-al-menos-32-bytes!!";

    [Fact]
    public void GenerateToken_CarriesTheClaimsThatGetUserReadsBack()
    {
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            ["JwtSettings:SecurityKey"] = Key, ["JwtSettings:Issuer"] = "erp", ["JwtSettings:Audience"] = "caja",
        }).Build();
        var usuario = new UsuarioDTO
        {
            IdUsuario = 42, IdContribuyente = 7, Cedula = "101110111", Correo = "cajero@tienda.cr", Nombre = "Cajero",
            IsAdministrador = true, IsServicioLocal = true, IdServicioLocal = 3,
            Contribuyente = new ContribuyenteDTO(),
            Acceso = new UsuarioAccesoDTO
            {
                IdContribuyente = 7, IdSucursal = "002", IdTerminal = "00005", Supervisor = true, MaxDescuento = 12.5m, Facturar = true,
                NombreContribuyente = "Tienda", CedulaContribuyente = "3101123456",
            },
            ContribuyenteAdministracion = new ContribuyenteAdministracionDTO { SepararPorSucursal = true },
        };

        var token = new TokenService(config, NullLogger<TokenService>.Instance).GenerateToken(usuario).Token;

        // Validation throws when the signature, issuer or audience does not match, so reaching the
        // asserts proves all three.
        var principal = new JwtSecurityTokenHandler().ValidateToken(token, new TokenValidationParameters
        {
            IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(Key)), ValidIssuer = "erp", ValidAudience = "caja",
        }, out _);
        var controller = new AnyController { ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext { User = principal } } };
        var user = controller.GetUser();

        Assert.Equal((42, 7, "101110111", "cajero@tienda.cr", "Cajero", true, true), (user.IdUsuario, user.IdContribuyente, user.Cedula, user.Correo, user.Nombre, user.IsAdministrador, user.IsServicioLocal));
        Assert.Equal(("002", "00005", true, 12.5m, true), (user.Acceso.IdSucursal, user.Acceso.IdTerminal, user.Acceso.Supervisor, user.Acceso.MaxDescuento, user.Acceso.Facturar));
        Assert.Equal(("Tienda", "3101123456"), (user.Acceso.NombreContribuyente, user.Acceso.CedulaContribuyente));
        Assert.True(user.ContribuyenteAdministracion.SepararPorSucursal);
    }
}
