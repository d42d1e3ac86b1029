/*
 * Records the full relational model that the migrations have produced for MySQL, so EF Core can
 * compare the current entity configuration against it when a new migration is added. BuildModel
 * registers each entity's columns with their MySQL types, lengths and keys. After all entities
 * exist, it declares the foreign-key relationships and navigations. Only DetalleFacturaOffline and
 * the three product child tables have foreign keys, and all of them cascade on delete. Edit this
 * file only through the migrations tooling, because a hand edit makes the next migration's
 * comparison wrong.
 */
using System;
using ERP_Service.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

#pragma warning disable 219, 612, 618

namespace ERP_Service.Migrations
{
    [DbContext(typeof(AppDbContext))]
    partial class AppDbContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// EF Core calls this when it needs the last-migrated model. It only describes metadata and
        /// never touches the database.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Model-wide annotations: the EF Core version that wrote the snapshot, and the
            // 64-character limit MySQL puts on identifiers, to which generated key and index names
            // are shortened.
            modelBuilder
                .HasAnnotation("ProductVersion", "6.0.25")
                .HasAnnotation("Relational:MaxIdentifierLength", 64);

            // One row per contribuyente: the key is IdContribuyente itself and has no value
            // generation, so the caller supplies it.
            modelBuilder.Entity("ERP_Service.Model.ConfiguracionServicio", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    // Required varchar(80); a code longer than 80 characters does not fit the
                    // column.
                    b.Property<string>("CodigoAcceso")
                        .IsRequired()
                        .HasMaxLength(80)
                        .HasColumnType("varchar(80)");

                    b.HasKey("IdContribuyente");

                    b.ToTable("ConfiguracionServicio");
                });

            // Invoice lines. Neither key column is marked ValueGeneratedOnAdd, so IdFacturaOffline
            // comes from the parent invoice and NumeroLinea from the caller.
            modelBuilder.Entity("ERP_Service.Model.DetalleFacturaOffline", b =>
                {
                    b.Property<long>("IdFacturaOffline")
                        .HasColumnType("bigint");

                    b.Property<short>("NumeroLinea")
                        .HasColumnType("smallint");

                    // decimal(18,5) is used for every money figure on the line. It allows 13
                    // digits before the point and 5 after, so the largest value is
                    // 9999999999999.99999.
                    b.Property<decimal?>("BaseImponible")
                        .HasColumnType("decimal(18,5)");

                    // decimal(16,3) keeps three decimals and up to 13 integer digits; for example,
                    // 2.5 units are stored as 2.500.
                    b.Property<decimal>("Cantidad")
                        .HasColumnType("decimal(16,3)");

                    b.Property<string>("Codigo")
                        .HasMaxLength(13)
                        .IsUnicode(false)
                        .HasColumnType("varchar(13)");

                    // Unbounded, nullable longtext, unlike the varchar(13) Codigo above.
                    b.Property<string>("CodigoProducto")
                        .HasColumnType("longtext");

                    b.Property<string>("Detalle")
                        .HasMaxLength(200)
                        .IsUnicode(false)
                        .HasColumnType("varchar(200)");

                    // The three line-level text blocks are required longtext. The database stores
                    // them as plain text and never reads or checks their structure.
                    b.Property<string>("DetalleFacturaCodigoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("FacturaDescuentoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("ImpuestoFacturaJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<decimal?>("ImpuestoNeto")
                        .HasColumnType("decimal(18,5)");

                    b.Property<decimal?>("MontoDescuento")
                        .HasColumnType("decimal(18,5)");

                    b.Property<decimal>("MontoTotal")
                        .HasColumnType("decimal(18,5)");

                    b.Property<decimal>("MontoTotalLinea")
                        .HasColumnType("decimal(18,5)");

                    b.Property<string>("NaturalezaDescuento")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<string>("PartidaArancelaria")
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .HasColumnType("varchar(15)");

                    b.Property<decimal>("PrecioUnitario")
                        .HasColumnType("decimal(18,5)");

                    b.Property<decimal>("SubTotal")
                        .HasColumnType("decimal(18,5)");

                    // This is the only column with an explicit collation. Because utf8_general_ci
                    // is case-insensitive, comparisons and lookups on UnidadMedida ignore letter
                    // case.
                    b.Property<string>("UnidadMedida")
                        .IsRequired()
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .UseCollation("utf8_general_ci")
                        .HasColumnType("varchar(15)");

                    b.Property<string>("UnidadMedidaComercial")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    // Composite primary key: a line number can repeat across invoices but not
                    // within one. Adding two lines with the same NumeroLinea to one invoice fails
                    // when saved.
                    b.HasKey("IdFacturaOffline", "NumeroLinea");

                    b.ToTable("DetalleFacturaOffline");
                });

            // Invoice header table, with the E_ and R_ contact groups flattened into columns.
            modelBuilder.Entity("ERP_Service.Model.FacturaOffline", b =>
                {
                    // ValueGeneratedOnAdd makes this an auto-increment key. EF reads the new value
                    // back after the insert and copies it into the foreign key of the invoice's
                    // lines.
                    b.Property<long>("IdFacturaOffline")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    // Booleans map to tinyint(1), the MySQL provider's bool type, which stores 0
                    // or 1.
                    b.Property<bool>("Cerrado")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("Clave")
                        .IsRequired()
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.Property<string>("CodigoActividad")
                        .HasMaxLength(6)
                        .IsUnicode(false)
                        .HasColumnType("varchar(6)");

                    b.Property<bool?>("ComprobanteElectronico")
                        .IsRequired()
                        .HasColumnType("tinyint(1)");

                    // Required and capped at two characters; IdTipoDocumento and the
                    // identification-type columns use the same width.
                    b.Property<string>("CondicionVenta")
                        .IsRequired()
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    // HasColumnName maps each E- or R-prefixed property to a column with an
                    // underscore, so raw SQL must use E_Barrio, not EBarrio.
                    b.Property<byte?>("EBarrio")
                        .HasColumnName("E_Barrio")
                        .HasColumnType("tinyint unsigned");

                    b.Property<byte?>("ECanton")
                        .HasColumnName("E_Canton")
                        .HasColumnType("tinyint unsigned");

                    b.Property<int?>("ECodigoPais")
                        .HasColumnName("E_CodigoPais")
                        .HasColumnType("int");

                    b.Property<string>("ECorreoElectronico")
                        .HasMaxLength(160)
                        .IsUnicode(false)
                        .HasColumnName("E_CorreoElectronico")
                        .HasColumnType("varchar(160)");

                    b.Property<byte?>("EDistrito")
                        .HasColumnName("E_Distrito")
                        .HasColumnType("tinyint unsigned");

                    b.Property<int?>("EFaxCodigoPais")
                        .HasColumnName("E_Fax_CodigoPais")
                        .HasColumnType("int");

                    b.Property<int?>("EFaxNumTelefono")
                        .HasColumnName("E_Fax_NumTelefono")
                        .HasColumnType("int");

                    // A second underscore also splits the identification names:
                    // EIdentificacionNumero maps to E_Identificacion_Numero.
                    b.Property<string>("EIdentificacionNumero")
                        .HasMaxLength(12)
                        .IsUnicode(false)
                        .HasColumnName("E_Identificacion_Numero")
                        .HasColumnType("varchar(12)");

                    b.Property<string>("EIdentificacionTipo")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnName("E_Identificacion_Tipo")
                        .HasColumnType("varchar(2)");

                    b.Property<string>("ENombre")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnName("E_Nombre")
                        .HasColumnType("varchar(100)");

                    b.Property<string>("ENombreComercial")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnName("E_NombreComercial")
                        .HasColumnType("varchar(80)");

                    b.Property<int?>("ENumTelefono")
                        .HasColumnName("E_NumTelefono")
                        .HasColumnType("int");

                    b.Property<string>("EOtrasSenas")
                        .HasMaxLength(250)
                        .IsUnicode(false)
                        .HasColumnName("E_OtrasSenas")
                        .HasColumnType("varchar(250)");

                    b.Property<byte?>("EProvincia")
                        .HasColumnName("E_Provincia")
                        .HasColumnType("tinyint unsigned");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EmailEnviado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EmailRespuestaEnviado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EnviadoAlAPI")
                        .HasColumnType("tinyint(1)");

                    // tinyint unsigned holds 0 to 255, which matches the byte property.
                    b.Property<byte>("Estado")
                        .HasColumnType("tinyint unsigned");

                    b.Property<string>("FacturaOtrosCargoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("FacturaReferenciaJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    // MySQL datetime without a fractional part keeps whole seconds only, so the
                    // sub-second part of FechaEmision and FechaRegistro is not kept.
                    b.Property<DateTime?>("FechaEmision")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<string>("HaciendaEstado")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<int?>("IdContribuyente")
                        .HasColumnType("int");

                    // Required but unbounded longtext, unlike the short coded columns around it.
                    b.Property<string>("IdMedioPago")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<int?>("IdReceptor")
                        .HasColumnType("int");

                    // At most five characters.
                    b.Property<string>("IdTerminal")
                        .HasMaxLength(5)
                        .IsUnicode(false)
                        .HasColumnType("varchar(5)");

                    b.Property<string>("IdTipoDocumento")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<int?>("IdUsuario")
                        .HasColumnType("int");

                    // Like the other invoice-level text blocks, this column is required longtext,
                    // so NULL is rejected on insert.
                    b.Property<string>("MedioPagoFacturaJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    // Required and at most three characters.
                    b.Property<string>("Moneda")
                        .IsRequired()
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    // Required and at most 20 characters; no unique index is declared on it.
                    b.Property<string>("NumeroConsecutivo")
                        .IsRequired()
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("OtrasSenasExtranjero")
                        .HasMaxLength(300)
                        .IsUnicode(false)
                        .HasColumnType("varchar(300)");

                    b.Property<string>("OtroTextoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("PlazoCredito")
                        .HasMaxLength(10)
                        .IsUnicode(false)
                        .HasColumnType("varchar(10)");

                    b.Property<byte?>("RBarrio")
                        .HasColumnName("R_Barrio")
                        .HasColumnType("tinyint unsigned");

                    b.Property<byte?>("RCanton")
                        .HasColumnName("R_Canton")
                        .HasColumnType("tinyint unsigned");

                    b.Property<int?>("RCodigoPais")
                        .HasColumnName("R_CodigoPais")
                        .HasColumnType("int");

                    b.Property<string>("RCorreoElectronico")
                        .HasMaxLength(160)
                        .IsUnicode(false)
                        .HasColumnName("R_CorreoElectronico")
                        .HasColumnType("varchar(160)");

                    b.Property<byte?>("RDistrito")
                        .HasColumnName("R_Distrito")
                        .HasColumnType("tinyint unsigned");

                    b.Property<int?>("RFaxCodigoPais")
                        .HasColumnName("R_Fax_CodigoPais")
                        .HasColumnType("int");

                    b.Property<int?>("RFaxNumTelefono")
                        .HasColumnName("R_Fax_NumTelefono")
                        .HasColumnType("int");

                    b.Property<string>("RIdentificacionExtranjero")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnName("R_IdentificacionExtranjero")
                        .HasColumnType("varchar(20)");

                    b.Property<string>("RIdentificacionNumero")
                        .HasMaxLength(12)
                        .IsUnicode(false)
                        .HasColumnName("R_Identificacion_Numero")
                        .HasColumnType("varchar(12)");

                    b.Property<string>("RIdentificacionTipo")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnName("R_Identificacion_Tipo")
                        .HasColumnType("varchar(2)");

                    b.Property<string>("RNombre")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnName("R_Nombre")
                        .HasColumnType("varchar(80)");

                    b.Property<string>("RNombreComercial")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnName("R_NombreComercial")
                        .HasColumnType("varchar(80)");

                    b.Property<int?>("RNumTelefono")
                        .HasColumnName("R_NumTelefono")
                        .HasColumnType("int");

                    b.Property<string>("ROtrasSenas")
                        .HasMaxLength(250)
                        .IsUnicode(false)
                        .HasColumnName("R_OtrasSenas")
                        .HasColumnType("varchar(250)");

                    b.Property<byte?>("RProvincia")
                        .HasColumnName("R_Provincia")
                        .HasColumnType("tinyint unsigned");

                    b.Property<string>("Sucursal")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<bool>("Sustituido")
                        .HasColumnType("tinyint(1)");

                    b.Property<decimal?>("TipoCambio")
                        .HasColumnType("decimal(18,5)");

                    // A non-nullable total; most of the category totals around it allow NULL.
                    b.Property<decimal>("TotalComprobante")
                        .HasColumnType("decimal(18,5)");

                    b.Property<decimal?>("TotalDescuentos")
                        .HasColumnType("decimal(18,5)");

                    b.Property<decimal?>("TotalExento")
                        .HasColumnType("decimal(18,5)");

                    b.Property<decimal?>("TotalExonerado")
                        .HasColumnType("decimal(18,5)");

                    b.Property<decimal?>("TotalGravado")
                        .HasColumnType("decimal(18,5)");

                    b.Property<decimal?>("TotalImpuesto")
                        .HasColumnType("decimal(18,5)");

                    // The column is spelled TotalIVADevuelto while the property is
                    // TotalIvadevuelto. HasColumnName keeps them linked, so raw SQL must use the
                    // column spelling.
                    b.Property<decimal?>("TotalIvadevuelto")
                        .HasColumnName("TotalIVADevuelto")
                        .HasColumnType("decimal(18,5)");

                    b.Property<decimal?>("TotalMercExonerada")
                        .HasColumnType("decimal(18,5)");

                    b.Property<decimal?>("TotalMercanciasExentas")
                        .HasColumnType("decimal(18,5)");

                    b.Property<decimal?>("TotalMercanciasGravadas")
                        .HasColumnType("decimal(18,5)");

                    b.Property<decimal?>("TotalOtrosCargos")
                        .HasColumnType("decimal(18,5)");

                    b.Property<decimal?>("TotalServExentos")
                        .HasColumnType("decimal(18,5)");

                    b.Property<decimal?>("TotalServExonerado")
                        .HasColumnType("decimal(18,5)");

                    b.Property<decimal?>("TotalServGravados")
                        .HasColumnType("decimal(18,5)");

                    b.Property<decimal>("TotalVenta")
                        .HasColumnType("decimal(18,5)");

                    b.Property<decimal>("TotalVentaNeta")
                        .HasColumnType("decimal(18,5)");

                    b.HasKey("IdFacturaOffline");

                    b.ToTable("FacturaOffline");
                });

            // Sync-date table with an auto-increment id. IdContribuyente has no unique index, so
            // several rows for one contribuyente are allowed.
            modelBuilder.Entity("ERP_Service.Model.FechaSincronizacion", b =>
                {
                    b.Property<int>("IdFechaSincronizacion")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    // datetime(6) keeps microseconds, unlike the plain datetime columns elsewhere,
                    // so a sync time reads back as written down to the microsecond.
                    b.Property<DateTime>("Clientes")
                        .HasColumnType("datetime(6)");

                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<DateTime>("Productos")
                        .HasColumnType("datetime(6)");

                    b.HasKey("IdFechaSincronizacion");

                    b.ToTable("FechaSincronizacion");
                });

            // Product table. IdProducto has no value generation, so the ids come from the caller.
            modelBuilder.Entity("ERP_Service.Model.Producto", b =>
                {
                    b.Property<long>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<bool?>("Activo")
                        .IsRequired()
                        .HasColumnType("tinyint(1)");

                    // Required and at most 20 characters. No unique index is declared, so the
                    // database does not reject duplicate codes.
                    b.Property<string>("Codigo")
                        .IsRequired()
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("CodigoBarras")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("CodigoCabys")
                        .HasMaxLength(13)
                        .IsUnicode(false)
                        .HasColumnType("varchar(13)");

                    b.Property<string>("CodigoCaja")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("CodigoEmpaque")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    // Cost, stock and list-price figures on the product use decimal(18,2): two
                    // decimals and up to 16 integer digits, so the largest value is
                    // 9999999999999999.99.
                    b.Property<decimal?>("CostoReal")
                        .HasColumnType("decimal(18,2)");

                    b.Property<string>("Detalle")
                        .IsRequired()
                        .HasMaxLength(120)
                        .IsUnicode(false)
                        .HasColumnType("varchar(120)");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EsExento")
                        .HasColumnType("tinyint(1)");

                    b.Property<decimal?>("Existencia")
                        .HasColumnType("decimal(18,2)");

                    b.Property<DateTime>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<int?>("IdDepartamento")
                        .HasColumnType("int");

                    b.Property<int?>("IdLinea")
                        .HasColumnType("int");

                    b.Property<int?>("IdLocalizacion")
                        .HasColumnType("int");

                    b.Property<string>("IdMoneda")
                        .IsRequired()
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<int?>("IdProveedor")
                        .HasColumnType("int");

                    b.Property<string>("IdSucursal")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<string>("IdTipoCodigoProducto")
                        .IsRequired()
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<int>("IdTipoProducto")
                        .HasColumnType("int");

                    // The only nullable flag on the product; a row may hold NULL here, which is
                    // neither true nor false.
                    b.Property<bool?>("PermiteExistenciaNegativa")
                        .HasColumnType("tinyint(1)");

                    b.Property<decimal?>("PrecioLista")
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal?>("PrecioSugerido")
                        .HasColumnType("decimal(18,2)");

                    // PrecioUnitario is decimal(16,4): 12 integer digits and four decimals, so a
                    // price such as 1.2345 fits exactly.
                    b.Property<decimal>("PrecioUnitario")
                        .HasColumnType("decimal(16,4)");

                    b.Property<decimal?>("StockMaximo")
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal?>("StockMinimo")
                        .HasColumnType("decimal(18,2)");

                    b.Property<DateTime?>("UltimaCompra")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("UltimaVenta")
                        .HasColumnType("datetime");

                    b.Property<string>("UnidadMedida")
                        .IsRequired()
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .HasColumnType("varchar(15)");

                    b.Property<string>("UnidadMedidaComercial")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<decimal?>("UnidadesCaja")
                        .HasColumnType("decimal(18,2)");

                    b.HasKey("IdProducto");

                    b.ToTable("Producto");
                });

            // Discounts per product. IdDescuento has no value generation, so the ids come from the
            // caller, and the index on IdProducto serves lookups through the foreign key declared
            // below.
            modelBuilder.Entity("ERP_Service.Model.ProductoDescuento", b =>
                {
                    b.Property<int>("IdDescuento")
                        .HasColumnType("int");

                    b.Property<bool>("Aplicar")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("Descripcion")
                        .HasMaxLength(40)
                        .IsUnicode(false)
                        .HasColumnType("varchar(40)");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<long>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<int>("IdUsuario")
                        .HasColumnType("int");

                    // Two decimals, while the invoice line amounts keep five.
                    b.Property<decimal>("Monto")
                        .HasColumnType("decimal(18,2)");

                    // decimal(5,2) allows values from -999.99 to 999.99; for example, 12.5 is
                    // stored as 12.50.
                    b.Property<decimal>("Porcentaje")
                        .HasColumnType("decimal(5,2)");

                    b.HasKey("IdDescuento");

                    b.HasIndex("IdProducto");

                    b.ToTable("ProductoDescuento");
                });

            // Taxes per product. No separate index on IdProducto is declared because that column
            // leads the composite key, which already serves lookups by product.
            modelBuilder.Entity("ERP_Service.Model.ProductoImpuesto", b =>
                {
                    b.Property<long>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<string>("IdTipoImpuesto")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    // Stored in column FactorIVA as decimal(5,4): one integer digit and four
                    // decimals, so 0.1300 fits but 13 does not.
                    b.Property<decimal?>("FactorIva")
                        .HasColumnName("FactorIVA")
                        .HasColumnType("decimal(5,4)");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<string>("IdTarifaImpuesto")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    // Four decimals, for example 13.0000.
                    b.Property<decimal>("Monto")
                        .HasColumnType("decimal(16,4)");

                    // Composite key: one row per tax type per product. Adding the same
                    // IdTipoImpuesto twice to one product fails on save.
                    b.HasKey("IdProducto", "IdTipoImpuesto");

                    b.ToTable("ProductoImpuesto");
                });

            // Price tiers per product. IdPrecio is the key and has no value generation, and
            // IdTipoPrecio is a plain column, so the database does not stop two rows of the same
            // tier for one product.
            modelBuilder.Entity("ERP_Service.Model.ProductoPrecio", b =>
                {
                    b.Property<int>("IdPrecio")
                        .HasColumnType("int");

                    b.Property<long>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<short>("IdTipoPrecio")
                        .HasColumnType("smallint");

                    // Precio keeps four decimals, but PrecioConImpuesto below holds only two, for
                    // example 1234.57.
                    b.Property<decimal>("Precio")
                        .HasColumnType("decimal(18,4)");

                    b.Property<decimal>("PrecioConImpuesto")
                        .HasColumnType("decimal(16,2)");

                    // decimal(10,4) allows margins up to 999999.9999.
                    b.Property<decimal>("UtilidadPorcentaje")
                        .HasColumnType("decimal(10,4)");

                    b.HasKey("IdPrecio");

                    b.HasIndex("IdProducto");

                    b.ToTable("ProductoPrecio");
                });

            // Customer table. IdReceptor has no value generation, so the ids come from the caller,
            // and no relationship to FacturaOffline is declared.
            modelBuilder.Entity("ERP_Service.Model.Receptor", b =>
                {
                    b.Property<int>("IdReceptor")
                        .HasColumnType("int");

                    // Barrio is tinyint unsigned, while Provincia, Canton and Distrito are int, so
                    // only Barrio is capped at 255.
                    b.Property<byte?>("Barrio")
                        .HasColumnType("tinyint unsigned");

                    b.Property<int?>("Canton")
                        .HasColumnType("int");

                    b.Property<string>("CorreoElectronico")
                        .HasMaxLength(60)
                        .IsUnicode(false)
                        .HasColumnType("varchar(60)");

                    b.Property<int?>("Distrito")
                        .HasColumnType("int");

                    b.Property<bool>("Estado")
                        .HasColumnType("tinyint(1)");

                    // The Tel_ and Fax_ column names come from HasColumnName. Country codes are
                    // strings of up to three characters, while the numbers are int.
                    b.Property<string>("FaxCodigoPais")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnName("Fax_CodigoPais")
                        .HasColumnType("varchar(3)");

                    b.Property<int?>("FaxNumTelefono")
                        .HasColumnName("Fax_NumTelefono")
                        .HasColumnType("int");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<short?>("IdTipoPrecio")
                        .HasColumnType("smallint");

                    // Up to 20 characters, against 12 for IdentificacionNumero.
                    b.Property<string>("IdentificacionExtranjero")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("IdentificacionNumero")
                        .HasMaxLength(12)
                        .IsUnicode(false)
                        .HasColumnType("varchar(12)");

                    b.Property<string>("IdentificacionTipo")
                        .IsRequired()
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    // LimiteCredito and SaldoActual are non-nullable decimal(18,2), so a new
                    // customer stores 0 unless they are set.
                    b.Property<decimal>("LimiteCredito")
                        .HasColumnType("decimal(18,2)");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<string>("NombreComercial")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<string>("Observaciones")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)");

                    b.Property<string>("OtrasSenas")
                        .HasMaxLength(160)
                        .IsUnicode(false)
                        .HasColumnType("varchar(160)");

                    // Numeric here, unlike the varchar(10) PlazoCredito on FacturaOffline.
                    b.Property<short?>("PlazoCredito")
                        .HasColumnType("smallint");

                    b.Property<int?>("Provincia")
                        .HasColumnType("int");

                    b.Property<decimal>("SaldoActual")
                        .HasColumnType("decimal(18,2)");

                    b.Property<string>("TelCodigoPais")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnName("Tel_CodigoPais")
                        .HasColumnType("varchar(3)");

                    b.Property<int?>("TelNumTelefono")
                        .HasColumnName("Tel_NumTelefono")
                        .HasColumnType("int");

                    b.HasKey("IdReceptor");

                    b.ToTable("Receptor");
                });

            // Relationship pass: each invoice line requires its invoice. Deleting a FacturaOffline
            // deletes its DetalleFacturaOffline rows in the database through the cascade.
            modelBuilder.Entity("ERP_Service.Model.DetalleFacturaOffline", b =>
                {
                    // IsRequired makes IdFacturaOffline a non-null foreign key. A line whose
                    // invoice id matches no invoice is rejected.
                    b.HasOne("ERP_Service.Model.FacturaOffline", "IdFacturaOfflineNavigation")
                        .WithMany("DetalleFacturas")
                        .HasForeignKey("IdFacturaOffline")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdFacturaOfflineNavigation");
                });

            // The same required, cascading link runs from each discount to its product, so
            // deleting a Producto removes its discounts.
            modelBuilder.Entity("ERP_Service.Model.ProductoDescuento", b =>
                {
                    b.HasOne("ERP_Service.Model.Producto", "IdProductoNavigation")
                        .WithMany("ProductoDescuentos")
                        .HasForeignKey("IdProducto")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdProductoNavigation");
                });

            // Taxes follow the same rule and are removed with their product.
            modelBuilder.Entity("ERP_Service.Model.ProductoImpuesto", b =>
                {
                    b.HasOne("ERP_Service.Model.Producto", "IdProductoNavigation")
                        .WithMany("ProductoImpuestos")
                        .HasForeignKey("IdProducto")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdProductoNavigation");
                });

            // Prices likewise cascade from the product.
            modelBuilder.Entity("ERP_Service.Model.ProductoPrecio", b =>
                {
                    b.HasOne("ERP_Service.Model.Producto", "IdProductoNavigation")
                        .WithMany("ProductoPrecios")
                        .HasForeignKey("IdProducto")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdProductoNavigation");
                });

            // Principal-side navigations: these name the collections on FacturaOffline and
            // Producto that the relationships above fill.
            modelBuilder.Entity("ERP_Service.Model.FacturaOffline", b =>
                {
                    b.Navigation("DetalleFacturas");
                });

            modelBuilder.Entity("ERP_Service.Model.Producto", b =>
                {
                    b.Navigation("ProductoDescuentos");

                    b.Navigation("ProductoImpuestos");

                    b.Navigation("ProductoPrecios");
                });
#pragma warning restore 612, 618
        }
    }
}
