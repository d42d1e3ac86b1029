/*
 * Runs the repositories as the service's container resolves them, each call in a scope that is
 * disposed afterwards. Because of that, whatever one call saves must reach the database before the
 * next call can see it. Each test keeps to its own taxpayer id, so the tests can share the
 * fixture's single database. The tests cover product and client saves that count inserts and
 * updates, filtered and paged search, separate sync-date marks, filtering of access codes, and the
 * life of an offline invoice from save through error to clearing.
 */
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Entities;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace ERP.Tests.Service;

/// <summary>The local repositories as the program registers them, on taxpayers 3001..3005 (3006 is AuthenticationManagerTests').</summary>
[Collection("Service")]
public class RepositoriesTests(ServiceFactory service)
{
    /// <summary>Each call in a scope of its own, as each sync run and request has.</summary>
    private R In<T, R>(Func<T, R> call) where T : notnull
    {
        using var scope = service.Scope();
        // The scope is disposed once the call returns, so a query must be materialized with ToList
        // inside the lambda, as the Find calls below do.
        return call(scope.ServiceProvider.GetRequiredService<T>());
    }

    /// <summary>
    /// Every product carries one tax of 13, so the stored child rows can be checked after an
    /// update.
    /// </summary>
    private static Producto Product(long id, string detalle) => new()
    {
        IdProducto = id, IdContribuyente = 3001, Codigo = id.ToString(), Detalle = detalle, IdMoneda = "CRC",
        IdTipoCodigoProducto = "04", UnidadMedida = "Unid", Activo = true, PrecioUnitario = 100,
        ProductoImpuestos = [new ProductoImpuesto { IdProducto = id, IdTipoImpuesto = "01", Monto = 13 }]
    };

    [Fact]
    public void SaveProducts_CountsInsertsThenUpdates()
    {
        // SaveProducts returns (inserted, updated). The first save finds no row with this id and
        // inserts it.
        Assert.Equal((1, 0), In((IProductRepository r) => r.SaveProducts([Product(3001001, "Arroz")])));
        // Here 3001001 already exists and counts as an update, while 3001002 is new and counts as
        // an insert, giving (1, 1).
        Assert.Equal((1, 1), In((IProductRepository r) => r.SaveProducts([Product(3001001, "Arroz 2kg"), Product(3001002, "Frijol")])));
        var stored = In((IProductRepository r) => r.Find(x => x.IdContribuyente == 3001).OrderBy(x => x.IdProducto).ToList());
        Assert.Equal(["Arroz 2kg", "Frijol"], stored.Select(x => x.Detalle));
        // After the update the product still has exactly one tax row, so saving again does not
        // duplicate the child taxes.
        Assert.Equal(13, Assert.Single(stored[0].ProductoImpuestos).Monto);
    }

    [Fact]
    public void SaveClients_ThenFindFiltersSortsAndPages()
    {
        Receptor Client(int id, string nombre) => new() { IdReceptor = id, IdContribuyente = 3002, Nombre = nombre, IdentificacionTipo = "01", Estado = true };
        Assert.Equal((3, 0), In((IReceptorRepository r) => r.SaveClients([Client(300201, "Ana Uno"), Client(300202, "Ana Dos"), Client(300203, "Beto")])));

        // Paging goes by Nombre ascending, skips one row and takes one.
        var request = new PaginationRequest { start = 1, length = 1, columns = [new Column { data = "Nombre" }], order = [new Order { column = 0, dir = "asc" }] };
        // The out count is captured inside the lambda and returned with the page, since the scope
        // is gone once In returns.
        var (page, rows) = In((IReceptorRepository r) => (r.Find(request, x => x.IdContribuyente == 3002 && x.Nombre.StartsWith("Ana"), out int rows).ToList(), rows));
        // The filter keeps "Ana Dos" and "Ana Uno" and drops "Beto", so the count before paging is
        // 2. Sorted, "Ana Dos" comes first, and skipping it leaves "Ana Uno".
        Assert.Equal(2, rows);
        Assert.Equal("Ana Uno", Assert.Single(page).Nombre);
    }

    [Fact]
    public void SyncDateMark_LeavesTheOtherMarksAlone()
    {
        DateTime products = new(2025, 1, 2, 3, 4, 5), clients = new(2025, 2, 3, 4, 5, 6), users = new(2025, 3, 4, 5, 6, 7);
        In((IFechaSincronizacionRepository r) => { r.UpdateLastProductSyncDate(3003, products); return 0; });
        In((IFechaSincronizacionRepository r) => { r.UpdateLastClientSyncDate(3003, clients); return 0; });
        In((IFechaSincronizacionRepository r) => { r.UpdateLastUserSyncDate(3003, users); return 0; });

        var marks = In((IFechaSincronizacionRepository r) => new[] { r.GetLastProductSyncDate(3003), r.GetLastClientSyncDate(3003), r.GetLastUserSyncDate(3003), r.GetLastTipoPrecioSyncDate(3003) });
        Assert.Equal([products, clients, users], marks.Take(3));
        // The price-type mark was never set. Its getter returns a value far in the past, earlier
        // than 98 years ago.
        Assert.True(marks[3] < DateTime.Now.AddYears(-98));
    }

    [Fact]
    public void GetValidConfigurations_LeavesOutAnEmptyAccessCode()
    {
        // Because of &&, the empty code for 3005 is written only if the update for 3004 returned
        // true.
        In((IConfiguracionServicioRepository r) => r.UpdateSecurityCode(3004, "ABC123") && r.UpdateSecurityCode(3005, ""));

        var ids = In((IConfiguracionServicioRepository r) => r.GetValidConfigurations().Select(x => x.IdContribuyente).ToList());
        Assert.Contains(3004, ids);
        Assert.DoesNotContain(3005, ids);
    }

    [Fact]
    public void FacturaOffline_SavedListedAsPendingWithItsError()
    {
        var factura = new FacturaDTO
        {
            IdContribuyente = 3005, CondicionVenta = "01", IdMedioPago = "01", Moneda = "CRC", RNombre = "Cliente Offline", RIdentificacionNumero = "300500",
            ComprobanteElectronico = true, TotalComprobante = 226
        };
        factura.DetalleFacturas.Add(new DetalleFacturaDTO { Codigo = "A1", Detalle = "Arroz", UnidadMedida = "Unid", Cantidad = 2, PrecioUnitario = 100 });
        // The lines total 2 × 100 + 1 × 26 = 226, which matches TotalComprobante.
        factura.DetalleFacturas.Add(new DetalleFacturaDTO { Codigo = "B2", Detalle = "Frijol", UnidadMedida = "Unid", Cantidad = 1, PrecioUnitario = 26 });
        Assert.True(In((IFacturaOfflineRepository r) => r.SaveDocument(factura)));

        // The one saved invoice comes back for sync with both of its lines, in line-number order.
        var sync = Assert.Single(In((IFacturaOfflineRepository r) => r.ListSync(3005, 1)));
        Assert.Equal(["A1", "B2"], sync.DetalleFacturas.OrderBy(x => x.NumeroLinea).Select(x => x.Codigo));
        long id = sync.IdFacturaOffline!.Value;

        Assert.True(In((IFacturaOfflineRepository r) => r.UpdateError(id, "Sin conexión")));
        // The search value matches the receiver's identification number. Today's date range
        // includes the invoice saved just above.
        var request = new FacturaOfflinePaginationRequest { search = new Search { value = "300500" }, startDate = DateTime.Today, endDate = DateTime.Today };
        var pending = In((IFacturaOfflineRepository r) => r.ListPendingPaginated(3005, request));
        Assert.Equal((1, 1), (pending.recordsTotal, pending.recordsFiltered));
        Assert.Equal("Sin conexión", Assert.Single(pending.data).UltimoError);

        Assert.True(In((IFacturaOfflineRepository r) => r.ClearError(id)));
        // A default request has no search or date filter, and after ClearError the pending
        // invoice's error reads null.
        Assert.Null(Assert.Single(In((IFacturaOfflineRepository r) => r.ListPendingPaginated(3005, new FacturaOfflinePaginationRequest())).data).UltimoError);
    }
}
