/*
 * Runs the expression from ClientsFilterBuilder.Build over an in-memory set of clients and
 * compares the names that pass, in stored order. It does this for an administrator and for a
 * branch user of taxpayer 7, both with branch separation on.
 */
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Entities;
using ERP_Frontend.Shared.FilterBuilder;
using Xunit;

namespace ERP.Tests.Library;

public class ClientsFilterBuilderTests
{
    private sealed record Cliente(int IdContribuyente, bool Estado, string IdSucursal, string Nombre = "Cliente",
        string CorreoElectronico = null, string IdentificacionNumero = null, bool? Activo = true, bool? EsPatentado = false) : IClientFilterable;

    /// <summary>
    /// Only "A" and "B" belong to taxpayer 7 and have Estado true. "Borrado" is inactive and the
    /// last belongs to another taxpayer, so neither case may list them.
    /// </summary>
    private static readonly Cliente[] Clientes =
    {
        new(7, true, "001", "A"), new(7, true, "002", "B"), new(7, false, "002", "Borrado"), new(8, true, "002", "Otro contribuyente"),
    };

    private static UsuarioDTO Usuario(bool admin, string idSucursal) => new()
    {
        IdContribuyente = 7, IsAdministrador = admin,
        Acceso = new UsuarioAccesoDTO { IdContribuyente = 7, IdSucursal = idSucursal },
        ContribuyenteAdministracion = new ContribuyenteAdministracionDTO { SepararPorSucursal = true },
    };

    private static string[] Listar(UsuarioDTO user) =>
        Clientes.AsQueryable().Where(ClientsFilterBuilder.Build<Cliente>(user, new ClientsPaginationRequest())).Select(c => c.Nombre).ToArray();

    [Fact]
    public void Build_ForAnAdministratorWithoutBranch_ListsEveryBranchOfItsTaxpayer()
    {
        Assert.Equal(new[] { "A", "B" }, Listar(Usuario(admin: true, idSucursal: "")));
    }

    [Fact]
    public void Build_ForABranchUser_ListsOnlyItsBranch()
    {
        // Same taxpayer, but a non-administrator bound to branch "002" sees "B" and not branch
        // "001"'s "A".
        Assert.Equal(new[] { "B" }, Listar(Usuario(admin: false, idSucursal: "002")));
    }
}
