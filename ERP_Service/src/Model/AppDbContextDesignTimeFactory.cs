using System;
using System.Text.Json;
using ERP_Service.Helpers;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using Pomelo.EntityFrameworkCore.MySql.Infrastructure;

namespace ERP_Service.Model;

/// <summary>
/// Fábrica de diseño para AppDbContext que se usa durante el desarrollo para las migraciones
/// según https://docs.microsoft.com/en-us/ef/core/cli/dbcontext-creation#from-a-design-time-factory
/// </summary>
public class AppDbContextDesignTimeFactory : IDesignTimeDbContextFactory<AppDbContext>
{
    /// <summary>
    /// Called by the EF Core tools for migrations. The model comes from OnModelCreating, and the
    /// server version is passed in rather than detected from this connection.
    /// </summary>
    public AppDbContext CreateDbContext(string[] args)
    {
        var optionsBuilder = new DbContextOptionsBuilder<AppDbContext>();
        optionsBuilder.UseMySql("server=design-time-only;database=design-time-only;uid=design;pwd=design;", MySqlServer.Version);
        return new AppDbContext(optionsBuilder.Options);
    }
}
