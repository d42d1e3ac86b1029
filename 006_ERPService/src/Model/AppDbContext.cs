/*
 * Maps the product, tax, discount, price, sync-date, customer, service-setting and offline-invoice
 * tables for Entity Framework Core. OnModelCreating sets each entity's primary key, including the
 * composite keys for product taxes and invoice lines, and a column collation. OnConfiguring
 * supplies a MySQL connection only when no options came from the constructor.
 */
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model
{
    public class AppDbContext : DbContext
    {
        /// <summary>
        /// The sets start as null! because the DbContext base fills them in at construction.
        /// </summary>
        public DbSet<FechaSincronizacion> FechaSincronizacion { get; set; } = null!;

        public DbSet<Producto> Producto { get; set; } = null!;

        public DbSet<ProductoDescuento> ProductoDescuento { get; set; } = null!;

        public DbSet<ProductoImpuesto> ProductoImpuesto { get; set; } = null!;

        public DbSet<ProductoPrecio> ProductoPrecio { get; set; } = null!;

        public DbSet<Receptor> Receptor { get; set; } = null!;

        public DbSet<ConfiguracionServicio> ConfiguracionServicio { get; set; } = null!;

        public DbSet<DetalleFacturaOffline> DetalleFacturaOffline { get; set; } = null!;

        public virtual DbSet<FacturaOffline> FacturaOffline { get; set; } = null!;

        public AppDbContext(DbContextOptions<AppDbContext> options)
            : base(options)
        { }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Producto>(entity =>
            {
                entity.HasKey(e => e.IdProducto);
            });

            modelBuilder.Entity<ProductoDescuento>(entity =>
            {
                entity.HasKey(e => e.IdDescuento);
            });

            modelBuilder.Entity<ProductoImpuesto>(entity =>
            {
                // Composite key: a product holds at most one row for each tax type.
                entity.HasKey(e => new { e.IdProducto, e.IdTipoImpuesto});
            });

            modelBuilder.Entity<ProductoPrecio>(entity =>
            {
                entity.HasKey(e => e.IdPrecio);
            });

            modelBuilder.Entity<FechaSincronizacion>(entity =>
            {
                entity.HasKey(e => e.IdFechaSincronizacion);
            });

            modelBuilder.Entity<Receptor>(entity =>
            {
                entity.HasKey(e => e.IdReceptor);
            });

            modelBuilder.Entity<ConfiguracionServicio>(entity =>
            {
                entity.HasKey(e => e.IdContribuyente);
            });

            modelBuilder.Entity<FacturaOffline>(entity =>
            {
                entity.HasKey(e => e.IdFacturaOffline);
            });

            modelBuilder.Entity<DetalleFacturaOffline>(entity =>
            {
                // Lines are keyed by invoice and line number, so NumeroLinea must be unique only
                // within one offline invoice.
                entity.HasKey(e => new { e.IdFacturaOffline, e.NumeroLinea });

                // The case-insensitive MySQL collation makes comparisons on UnidadMedida ignore
                // letter case.
                entity.Property(e => e.UnidadMedida).UseCollation("utf8_general_ci");
            });
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // This fallback is skipped whenever options were already passed to the constructor.
            if (!optionsBuilder.IsConfigured)
            {
                optionsBuilder.UseMySQL("server=localhost;database=test;uid=root;pwd=<password>;port=3307;");
            }
        }
    }
}
