/*
 * Logs in by quick access code through the services as registered. One scope saves taxpayer 3006
 * and a user whose password and access code are both encoded. Each login then runs in a fresh
 * scope. The right code must yield the user, its branch and terminal, and a token; a wrong code
 * must fail without one. Tests in the "Service" collection share one ServiceFactory and do not run
 * in parallel.
 */
using ERP_Backend.Auth.Interfaces;
using ERP_Frontend.Shared.DTOs;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace ERP.Tests.Service;

/// <summary>ERP_Backend.Auth's login over the local users, as the program registers it, on taxpayer 3006.</summary>
[Collection("Service")]
public class AuthenticationManagerTests(ServiceFactory service)
{
    [Fact]
    public void LoginByAccessCode_LetsAStoredUserInAndRefusesAWrongCode()
    {
        using (var scope = service.Scope())
        {
            var services = scope.ServiceProvider;
            // The password and the access code both go through the registered IPasswordManager's
            // Encode, so they are stored in that manager's form rather than as plain text.
            var encode = services.GetRequiredService<IPasswordManager>().Encode;
            services.GetRequiredService<IContribuyenteRepository>().Save([new Contribuyente
            {
                IdContribuyente = 3006, Nombre = "Tienda 3006", IdentificacionTipo = "02", IdentificacionNumero = "3101003006",
                CorreoElectronico = "t@3006.cr", CodigoPais = "506", HaciendaUsuario = "", HaciendaContrasena = "", Estado = true
            }]);
            services.GetRequiredService<IUsuarioRepository>().SaveUsers([new Usuario
            {
                IdUsuario = 300601, Cedula = "300601", Nombre = "Cajera", Correo = "c@3006.cr", Contrasena = encode("clave"), Estado = true,
                UsuarioAccesos = [new UsuarioAcceso { IdAcceso = 300601, IdUsuario = 300601, IdContribuyente = 3006, IdSucursal = "001", IdTerminal = "00001", Activo = true, Facturar = true }],
                ContribuyenteUsuarios = [new ContribuyenteUsuario { IdContribuyente = 3006, IdUsuario = 300601, CodigoAccesoRapido = encode("4321") }]
            }]);
        }

        // Each call opens and disposes its own scope, so the two logins share no scoped services.
        AuthenticationResponseDTO Login(string code)
        {
            using var scope = service.Scope();
            return scope.ServiceProvider.GetRequiredService<IAuthenticationManager>()
                .Login(new AuthenticationRequestByAccessCodeDTO { IdContribuyente = 3006, AccessCode = code });
        }

        var ok = Login("4321");
        Assert.True(ok.authenticated, ok.message);
        Assert.Equal(300601, ok.user.IdUsuario);
        Assert.Equal(("001", "00001"), (ok.user.Acceso.IdSucursal, ok.user.Acceso.IdTerminal));
        Assert.False(string.IsNullOrEmpty(ok.token.Token));

        var wrong = Login("1234");
        Assert.False(wrong.authenticated);
        // On failure the token object itself may be null, hence the null-conditional access.
        Assert.Null(wrong.token?.Token);
    }
}
