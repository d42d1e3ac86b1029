/*
 * Checks that the EF Core model and the migrations agree. The first test diffs the model the code
 * builds against the migrations snapshot. The second migrates a database of its own all the way
 * up, then back down to the base-schema migration, and looks at which tables remain.
 */
using ERP_Service.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace ERP.Tests.Service;

[Collection("Service")]
public class ModelTests(ServiceFactory service)
{
    [Fact]
    public void Model_MatchesTheMigrationsSnapshot()
    {
        using var scope = service.Scope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        var snapshot = db.GetService<IMigrationsAssembly>().ModelSnapshot.Model;
        // The snapshot may come back as a mutable model, and the runtime initializer needs a
        // finalized one.
        if (snapshot is IMutableModel mutable) snapshot = mutable.FinalizeModel();
        // designTime: true keeps the design-time annotations that the differ compares, so both
        // sides are built the same way as the model on the next line.
        var snapshotModel = db.GetService<IModelRuntimeInitializer>().Initialize(snapshot, designTime: true, validationLogger: null).GetRelationalModel();
        var model = db.GetService<IDesignTimeModel>().Model.GetRelationalModel();
        var differ = db.GetService<IMigrationsModelDiffer>();

        // On failure the message names each pending operation by type, and for column operations
        // as table.column, so a change that no migration covers shows up directly in the test
        // output.
        Assert.False(differ.HasDifferences(snapshotModel, model), string.Join("\n", differ.GetDifferences(snapshotModel, model)
            .Select(o => o.GetType().Name + " " + (o is ColumnOperation c ? c.Table + "." + c.Name : o.ToString()))));
    }

    [Fact]
    public void RollingBackUpdateSyncDate_DropsOnlyTheTableItCreated()
    {
        // A random eight-character suffix gives this test its own database, apart from the shared
        // fixture's.
        using var db = new AppDbContext(new DbContextOptionsBuilder<AppDbContext>()
            .UseMySql(ServiceFactory.ConnectionString("erp_test_down_" + Guid.NewGuid().ToString("N")[..8]), ERP_Service.Helpers.MySqlServer.Version).Options);
        try
        {
            db.Database.Migrate();
            // Migrating to a named migration runs the Down step of every migration applied after
            // it.
            db.GetService<IMigrator>().Migrate("20250521000000_CreateBaseSchema");

            var tables = db.Database.SqlQueryRaw<string>("SELECT TABLE_NAME AS Value FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE()").ToList();
            Assert.Contains("Producto", tables);
            Assert.Contains("Contribuyente", tables);
            // The base tables survive while ContribuyenteActividadEconomica is gone, so the
            // rollback removed only the later table.
            Assert.DoesNotContain("ContribuyenteActividadEconomica", tables);
        }
        finally
        {
            // The database is dropped even when a migration or an assertion throws.
            db.Database.EnsureDeleted();
        }
    }
}
