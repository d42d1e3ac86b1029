using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Pomelo.EntityFrameworkCore.MySql.Scaffolding.Internal;
using Pomelo.EntityFrameworkCore.MySql.Infrastructure;
using System.Reflection.Emit;
using PrintIt.Core;
using ERP_Service.Helpers;
using Microsoft.EntityFrameworkCore.Design;
using Microsoft.Extensions.Options;


namespace ERP_Service.Model
{
    public partial class AppDbContext : DbContext
    {
        /// <summary>
        /// Options come from the caller; OnConfiguring below falls back to its own connection only
        /// when these options set no provider.
        /// </summary>
        public AppDbContext(DbContextOptions<AppDbContext> options)
            : base(options)
        {
        }

        public DbSet<FechaSincronizacion> FechaSincronizacion { get; set; } = null!;

        public DbSet<Producto> Producto { get; set; } = null!;

        public DbSet<ProductoImpuesto> ProductoImpuesto { get; set; } = null!;

        public DbSet<ProductoPrecio> ProductoPrecio { get; set; } = null!;

        public DbSet<ProductoEquivalencia> ProductoEquivalencia { get; set; } = null!;

        public DbSet<ProductoLineaPaquete> ProductoLineaPaquete { get; set; } = null!;

        public DbSet<PresentacionProducto> PresentacionProducto { get; set; } = null!;

        public DbSet<ProductoPresentacion> ProductoPresentacion { get; set; } = null!;

        public DbSet<Receptor> Receptor { get; set; } = null!;

        public DbSet<ConfiguracionServicio> ConfiguracionServicio { get; set; } = null!;

        public DbSet<DetalleFacturaOffline> DetalleFacturaOffline { get; set; } = null!;

        public DbSet<FacturaOffline> FacturaOffline { get; set; } = null!;

        public DbSet<Contribuyente> Contribuyentes { get; set; } = null!;

        public DbSet<Usuario> Usuarios { get; set; } = null!;

        public DbSet<UsuarioAcceso> UsuarioAccesos { get; set; } = null!;

        public DbSet<ContribuyenteAdministracion> ContribuyenteAdministracion { get; set; } = null!;

        public DbSet<Descuento> Descuentos { get; set; }

        public DbSet<Sucursal> Sucursals { get; set; } = null!;

        public DbSet<FacturasFormato> FacturasFormatos { get; set; } = null!;

        public DbSet<ContribuyenteActividadEconomica> ContribuyenteActividadEconomicas { get; set; } = null!;

        public DbSet<ActividadEconomica> ActividadEconomicas { get; set; } = null!;

        public DbSet<OrigenDocumento> OrigenDocumentos { get; set; } = null!;

        public DbSet<TipoPrecio> TipoPrecios { get; set; } = null!;

        public DbSet<Terminal> Terminals { get; set; } = null!;

        public DbSet<DetalleFacturaProformaOffline> DetalleFacturaProformaOffline { get; set; } = null!;

        public DbSet<FacturaProformaOffline> FacturaProformaOffline { get; set; } = null!;

        public DbSet<ContribuyenteUsuario> ContribuyenteUsuarios { get; set; } = null!;

        public DbSet<ReceptorOtrosValore> ReceptorOtrosValores { get; set; } = null!;

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Producto>(entity =>
            {
                entity.HasKey(e => e.IdProducto);
            });

            modelBuilder.Entity<Descuento>(entity =>
            {
                entity.HasKey(e => e.IdDescuento);
                entity.Property(e => e.Activo).HasDefaultValue(true);
                entity.Property(e => e.IdOrigenDescuento).IsFixedLength();
                entity.Property(e => e.IdTipoDescuento).IsFixedLength();
            });

            modelBuilder.Entity<ProductoImpuesto>(entity =>
            {
                // Composite key, so a product can carry each tax type at most once.
                entity.HasKey(e => new { e.IdProducto, e.IdTipoImpuesto });
            });

            modelBuilder.Entity<ProductoPrecio>(entity =>
            {
                entity.HasKey(e => e.IdPrecio);
            });

            modelBuilder.Entity<ProductoEquivalencia>(entity =>
            {
                entity.HasKey(e => e.IdProductoEquivalencias);
            });
            // Deleting a Producto also deletes its equivalence rows.
            modelBuilder.Entity<ProductoEquivalencia>()
                    .HasOne(e => e.IdProductoNavigation)
                    .WithMany(p => p.ProductoEquivalenciaIdProductoNavigations)
                    .HasForeignKey(e => e.IdProducto)
                    .OnDelete(DeleteBehavior.Cascade);
            modelBuilder.Entity<ProductoLineaPaquete>(entity =>
            {
                entity.HasKey(e => e.IdProductoLineaPaquete);
            });

            // Deleting the package product removes its package lines with it.
            modelBuilder.Entity<ProductoLineaPaquete>()
                    .HasOne(e => e.IdProductoNavigation)
                    .WithMany(p => p.ProductoLineaPaqueteIdProductoNavigations)
                    .HasForeignKey(e => e.IdProducto)
                    .OnDelete(DeleteBehavior.Cascade);
            // A product used as a line inside some package can't be deleted while that line
            // exists, because the delete is refused rather than cascaded. This is unlike the
            // cascade on IdProducto above.
            modelBuilder.Entity<ProductoLineaPaquete>()
                    .HasOne(e => e.IdProductoLineaNavigation)
                    .WithMany(p => p.ProductoLineaPaqueteIdProductoLineaNavigations)
                    .HasForeignKey(e => e.IdProductoLinea)
                    .OnDelete(DeleteBehavior.Restrict);

            modelBuilder.Entity<PresentacionProducto>(entity =>
            {
                entity.HasKey(e => e.IdPresentacion);
            });
            modelBuilder.Entity<ProductoPresentacion>(entity =>
            {
                entity.HasKey(e => e.IdProductoPresentacion);
            });
            // Deleting a Producto also deletes its presentation rows.
            modelBuilder.Entity<ProductoPresentacion>()
                    .HasOne(e => e.IdProductoNavigation)
                    .WithMany(p => p.ProductoPresentacions)
                    .HasForeignKey(e => e.IdProducto)
                    .OnDelete(DeleteBehavior.Cascade);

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
                // Keyed by IdContribuyente, so there is at most one service configuration row per
                // taxpayer.
                entity.HasKey(e => e.IdContribuyente);
            });

            modelBuilder.Entity<FacturaOffline>(entity =>
            {
                entity.HasKey(e => e.IdFacturaOffline);
            });

            modelBuilder.Entity<DetalleFacturaOffline>(entity =>
            {
                // Line numbers are unique only within one offline invoice. Two lines with the same
                // NumeroLinea in one invoice violate the key.
                entity.HasKey(e => new { e.IdFacturaOffline, e.NumeroLinea });

                // Collation is pinned for this column alone, so comparisons on UnidadMedida are
                // case-insensitive whatever the table default is. The proforma detail uses the
                // same collation.
                entity.Property(e => e.UnidadMedida).UseCollation("utf8_general_ci");
            });

            modelBuilder.Entity<Contribuyente>(entity =>
            {
                entity.HasKey(e => e.IdContribuyente);
            });

            modelBuilder.Entity<ContribuyenteAdministracion>(entity =>
            {
                // At most one administration row per taxpayer.
                entity.HasKey(e => e.IdContribuyente);
            });

            modelBuilder.Entity<Usuario>(entity =>
            {
                entity.HasKey(e => e.IdUsuario);
            });

            modelBuilder.Entity<UsuarioAcceso>(entity =>
            {
                entity.HasKey(e => e.IdAcceso);
                // EF leaves a column with a database default out of the INSERT when the property
                // holds its CLR default. For a plain bool, false on a new row is therefore stored
                // as true.
                entity.Property(e => e.Activo).HasDefaultValue(true);
                entity.Property(e => e.Cierre).HasDefaultValue(true);
                entity.Property(e => e.CuentasPorCobrar).HasDefaultValue(true);
                entity.Property(e => e.CuentasPorPagar).HasDefaultValue(true);
                entity.Property(e => e.Devolucion).HasDefaultValue(true);
                entity.Property(e => e.Facturar).HasDefaultValue(true);
                // These ids are fixed-length here, as in Sucursal and Terminal.
                entity.Property(e => e.IdSucursal).IsFixedLength();
                entity.Property(e => e.IdTerminal).IsFixedLength();
                entity.Property(e => e.Inventario).HasDefaultValue(true);
                entity.Property(e => e.PermiteAnularDocumentos).HasDefaultValue(true);
            });

            modelBuilder.Entity<Sucursal>(entity =>
            {
                entity.Property(e => e.IdSucursal).IsFixedLength();
                entity.Property(e => e.HabilitaColumnaSubtotal).HasDefaultValue(true);
                // The same default rule applies here: for a plain int, 0 on a new row is stored as
                // 4.
                entity.Property(e => e.MaxDocumentosEnCurso).HasDefaultValue(4);
                // The foreign key to Contribuyente is found by convention.
                entity.HasOne(d => d.IdContribuyenteNavigation).WithMany(p => p.Sucursals);
            });

            modelBuilder.Entity<FacturasFormato>(entity =>
            {
                entity.HasKey(e => e.IdContribuyente);
                // The key is the owning taxpayer's id and must be set by the caller. Without this,
                // an integer key would be treated as database-generated.
                entity.Property(e => e.IdContribuyente).ValueGeneratedNever();
                // One-to-one: each taxpayer has at most one invoice format row.
                entity.HasOne(d => d.IdContribuyenteNavigation).WithOne(p => p.FacturasFormato);
            });

            modelBuilder.Entity<ActividadEconomica>(entity =>
            {
                entity.HasKey(e => e.IdActividadEconomica);
                entity.Property(e => e.IdActividadEconomica).IsFixedLength();
            });

            modelBuilder.Entity<Terminal>(entity =>
            {
                entity.Property(e => e.IdSucursal).IsFixedLength();
                entity.Property(e => e.IdTerminal).IsFixedLength();

                // The constraint name is fixed, so migrations must keep emitting FK_Terminal for
                // this relationship.
                entity.HasOne(d => d.Sucursal).WithMany(p => p.Terminals)
                    .HasConstraintName("FK_Terminal");
            });

            modelBuilder.Entity<FacturaProformaOffline>(entity =>
            {
                entity.HasKey(e => e.IdFacturaProformaOffline);
                entity.Property(e => e.ComprobanteElectronico).HasDefaultValue(true);
            });

            modelBuilder.Entity<DetalleFacturaProformaOffline>(entity =>
            {
                // Line numbers are unique only within one proforma.
                entity.HasKey(e => new { e.IdFacturaProformaOffline, e.NumeroLinea });

                entity.Property(e => e.UnidadMedida).UseCollation("utf8_general_ci");                
            });

            modelBuilder.Entity<ContribuyenteUsuario>(entity =>
            {
                // Join table: a user is linked to a given taxpayer at most once.
                entity.HasKey(e => new { e.IdContribuyente, e.IdUsuario });

                entity.HasOne(d => d.IdContribuyenteNavigation).WithMany(p => p.ContribuyenteUsuarios);
                    

                entity.HasOne(d => d.IdUsuarioNavigation).WithMany(p => p.ContribuyenteUsuarios);
                   
            });

            modelBuilder.Entity<ReceptorOtrosValore>(entity =>
            {
                entity.HasKey(e => e.IdReceptorOtrosValores);
            });

            // Runs after every mapping above, so configuration in the partial part can override
            // them.
            OnModelCreatingPartial(modelBuilder);
        }
        partial void OnModelCreatingPartial(ModelBuilder modelBuilder);

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Applies only when the constructor's options configured no provider. It is not used
            // for dependency injection or the design-time factory if those supply one.
            if (!optionsBuilder.IsConfigured)
            {
                optionsBuilder.UseMySql("server=localhost;database=test;uid=root;pwd=YOUR_PASSWORD;port=3307;", MySqlServer.Version);
            }
        }
    }
}
