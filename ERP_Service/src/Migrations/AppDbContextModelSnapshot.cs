using System;
using ERP_Service.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Pomelo.EntityFrameworkCore.MySql.Infrastructure;

#nullable disable

namespace ERP_Service.Migrations
{
    [DbContext(typeof(AppDbContext))]
    partial class AppDbContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// This snapshot is the model EF Core compares the entity classes against when a new
        /// migration is added. A change made only here, with no migration behind it, skews the next
        /// migration's diff. A change made only in the entity classes appears as new steps in the
        /// next migration. The database tables are shaped by the migrations, not by this method.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
            // MySQL identifiers are limited to 64 characters. EF Core shortens any key, index or
            // constraint name it builds beyond that.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.16")
                .HasAnnotation("Relational:MaxIdentifierLength", 64);

            // Makes AUTO_INCREMENT the default strategy for generated integer keys. It only
            // affects keys marked ValueGeneratedOnAdd, such as IdFacturaOffline and
            // IdFechaSincronizacion. All other keys here must be supplied by the caller.
            MySqlModelBuilderExtensions.AutoIncrementColumns(modelBuilder);

            // Catalogue of activity codes keyed by a six-character code that is not generated.
            // Each code is inserted with its own value, and a repeated code fails on the primary
            // key.
            modelBuilder.Entity("ERP_Service.Model.ActividadEconomica", b =>
                {
                    // char(6) pads shorter codes with spaces on storage, and MySQL strips trailing
                    // spaces when reading. A five-character code round-trips unchanged, but
                    // trailing spaces written on purpose are lost.
                    b.Property<string>("IdActividadEconomica")
                        .HasMaxLength(6)
                        .IsUnicode(false)
                        .HasColumnType("char(6)")
                        .IsFixedLength(true);

                    // Longer text is rejected in strict SQL mode and cut to 2100 characters
                    // otherwise. This rule holds for every HasMaxLength column in this model.
                    b.Property<string>("Descripcion")
                        .HasMaxLength(2100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2100)");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasMaxLength(200)
                        .IsUnicode(false)
                        .HasColumnType("varchar(200)");

                    b.HasKey("IdActividadEconomica");

                    // The null schema places the table in the database named by the connection
                    // string.
                    b.ToTable("ActividadEconomica", (string)null);
                });

            // One settings row per taxpayer. IdContribuyente is the whole key and is not
            // generated, and no foreign key ties it to Contribuyente, so this row can exist with
            // or without that taxpayer's row.
            modelBuilder.Entity("ERP_Service.Model.ConfiguracionServicio", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<bool?>("AutoDetectarPuertoBalanza")
                        .HasColumnType("tinyint(1)");

                    b.Property<int?>("BaudRateBalanza")
                        .HasColumnType("int");

                    // The only NOT NULL column besides the key. Saving with CodigoAcceso null
                    // fails.
                    b.Property<string>("CodigoAcceso")
                        .IsRequired()
                        .HasMaxLength(80)
                        .HasColumnType("varchar(80)");

                    // Same widths as the char(3) and char(5) keys of Sucursal and Terminal. Here
                    // the type is varchar, so trailing spaces are kept as written.
                    b.Property<string>("IdSucursal")
                        .HasMaxLength(3)
                        .HasColumnType("varchar(3)");

                    b.Property<string>("IdTerminal")
                        .HasMaxLength(5)
                        .HasColumnType("varchar(5)");

                    b.Property<string>("NombreImpresora")
                        .HasColumnType("longtext");

                    b.Property<string>("PuertoCOM")
                        .HasMaxLength(10)
                        .HasColumnType("varchar(10)");

                    b.Property<int?>("TipoImpresion")
                        .HasColumnType("int");

                    b.Property<string>("UrlservicioPedidos")
                        .HasMaxLength(80)
                        .HasColumnType("varchar(80)");

                    b.Property<bool?>("UsaImpresoraLocal")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("UsaPedidosLocales")
                        .HasColumnType("tinyint(1)");

                    b.HasKey("IdContribuyente");

                    b.ToTable("ConfiguracionServicio", (string)null);
                });

            // Taxpayer root row. Deleting it cascades to its activity links, administration row,
            // user links, invoice format and branches, and through the branches to terminals.
            // Linked Usuario rows do not cascade; see that relationship below.
            modelBuilder.Entity("ERP_Service.Model.Contribuyente", b =>
                {
                    // Not generated: the caller supplies the id. The same value is the key of
                    // ContribuyenteAdministracion and FacturasFormato.
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<string>("Barrio")
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    // Provincia, Canton and Distrito are non-nullable ints, so an unset property
                    // is saved as 0.
                    b.Property<int>("Canton")
                        .HasColumnType("int");

                    b.Property<string>("CodigoPais")
                        .IsRequired()
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<string>("CorreoCobro")
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.Property<string>("CorreoElectronico")
                        .IsRequired()
                        .HasMaxLength(60)
                        .IsUnicode(false)
                        .HasColumnType("varchar(60)");

                    b.Property<int>("Distrito")
                        .HasColumnType("int");

                    b.Property<bool>("Estado")
                        .HasColumnType("tinyint(1)");

                    // Phone parts are stored as int, so leading zeros are lost. A number above
                    // 2,147,483,647, such as the 10-digit 3000000000, does not fit. The column
                    // name keeps its underscore even if the property is renamed.
                    b.Property<int?>("FaxCodigoPais")
                        .HasColumnType("int")
                        .HasColumnName("Fax_CodigoPais");

                    b.Property<int?>("FaxNumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("Fax_NumTelefono");

                    // Plain datetime stores whole seconds, and MySQL rounds any fraction:
                    // 10:00:00.7 is stored as 10:00:01. This applies to every datetime column
                    // without (6).
                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    // Non-nullable, unlike FechaModifica, so a value must always be written.
                    b.Property<DateTime>("FechaPago")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<string>("HaciendaContrasena")
                        .IsRequired()
                        .HasMaxLength(150)
                        .IsUnicode(false)
                        .HasColumnType("varchar(150)")
                        .HasColumnName("Hacienda_Contrasena");

                    b.Property<string>("HaciendaUsuario")
                        .IsRequired()
                        .HasMaxLength(150)
                        .IsUnicode(false)
                        .HasColumnType("varchar(150)")
                        .HasColumnName("Hacienda_Usuario");

                    b.Property<string>("IdentificacionNumero")
                        .IsRequired()
                        .HasMaxLength(12)
                        .IsUnicode(false)
                        .HasColumnType("varchar(12)");

                    b.Property<string>("IdentificacionTipo")
                        .IsRequired()
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<string>("NombreComercial")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<string>("OtrasSenas")
                        .HasMaxLength(250)
                        .IsUnicode(false)
                        .HasColumnType("varchar(250)");

                    b.Property<string>("OtrasSenasExtranjero")
                        .HasMaxLength(300)
                        .IsUnicode(false)
                        .HasColumnType("varchar(300)");

                    b.Property<int>("Provincia")
                        .HasColumnType("int");

                    // Same int limits as the fax columns: no leading zero, and at most
                    // 2,147,483,647.
                    b.Property<int?>("TelCodigoPais")
                        .HasColumnType("int")
                        .HasColumnName("Tel_CodigoPais");

                    b.Property<int?>("TelNumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("Tel_NumTelefono");

                    b.HasKey("IdContribuyente");

                    b.ToTable("Contribuyente", (string)null);
                });

            // Link between a taxpayer and an activity code, with the pair as the key. A taxpayer
            // lists each code once, and inserting the same pair again fails on the primary key
            // whatever Eliminado holds.
            modelBuilder.Entity("ERP_Service.Model.ContribuyenteActividadEconomica", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    // Only IdContribuyente is a foreign key. The database does not check this code
                    // against ActividadEconomica.
                    b.Property<string>("IdActividadEconomica")
                        .HasMaxLength(6)
                        .IsUnicode(false)
                        .HasColumnType("varchar(6)");

                    // Nothing in the schema limits a taxpayer to one row with ActividadPrincipal
                    // set.
                    b.Property<bool>("ActividadPrincipal")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.HasKey("IdContribuyente", "IdActividadEconomica");

                    b.ToTable("ContribuyenteActividadEconomica", (string)null);
                });

            // One-to-one extension of Contribuyente: its key is also its foreign key. It can only
            // be inserted after the Contribuyente row exists, and it is deleted with it.
            modelBuilder.Entity("ERP_Service.Model.ContribuyenteAdministracion", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<bool?>("ClienteCreditoCondicionV")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("CodigoDistribuidorJalvofen")
                        .HasMaxLength(10)
                        .IsUnicode(false)
                        .HasColumnType("varchar(10)");

                    b.Property<string>("CodigoPaisJalvofen")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<int?>("ConsecutivoProductos")
                        .HasColumnType("int");

                    b.Property<int?>("ConsecutivoRegimenSimplificado")
                        .HasColumnType("int");

                    b.Property<string>("CorreoReportes1")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)");

                    b.Property<string>("CorreoReportes2")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)");

                    b.Property<string>("CorreoReportes3")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)");

                    b.Property<bool?>("DocumentoUnico")
                        .HasColumnType("tinyint(1)");

                    // The four EnviarReporte flags and PublicidadEnCorreos are NOT NULL and must
                    // be set on insert. The Habilita flags are nullable and can read back as null.
                    b.Property<bool>("EnviarReporteAceptados")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EnviarReporteCompras")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EnviarReporteEmitidos")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EnviarReporteVentas")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<bool?>("HabilitaConsignaciones")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaDescuentos")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaOrigenDocumento")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaPedidos")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaPedidosTemporales")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaVinculacionProductos")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("IdTipoDocumentoPredeterminado")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<bool?>("IngresoPorCajas")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("InvActualizaPrecioVenta")
                        .HasColumnType("tinyint(1)")
                        .HasColumnName("Inv_ActualizaPrecioVenta");

                    b.Property<short?>("InvTipoActualizacion")
                        .HasColumnType("smallint")
                        .HasColumnName("Inv_TipoActualizacion");

                    b.Property<bool?>("PermiteEditarPrecios")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("PublicidadContenido")
                        .HasMaxLength(8000)
                        .IsUnicode(false)
                        .HasColumnType("varchar(8000)");

                    b.Property<bool>("PublicidadEnCorreos")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("ReceptorOtrosValores")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("RegimenSimplificado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("SeleccionaSiEsElectronico")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("SepararPorSucursal")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("Suscripciones")
                        .HasColumnType("tinyint(1)");

                    // Two decimals here and five on the invoice tables, so 1.23456 is stored as
                    // 1.23 here but kept in full on an invoice. The largest value is
                    // 99,999,999.99.
                    b.Property<decimal?>("TipoCambio")
                        .HasColumnType("decimal(10, 2)");

                    b.Property<string>("TiqueteCss")
                        .HasMaxLength(200)
                        .IsUnicode(false)
                        .HasColumnType("varchar(200)")
                        .HasColumnName("TiqueteCSS");

                    b.Property<bool?>("UsaPrecioListaEnInclusion")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("UsaProcesosJalvofen")
                        .HasColumnType("tinyint(1)");

                    b.HasKey("IdContribuyente");

                    b.ToTable("ContribuyenteAdministracion", (string)null);
                });

            // Join row between Contribuyente and Usuario that carries its own data. Deleting
            // either side removes the link.
            modelBuilder.Entity("ERP_Service.Model.ContribuyenteUsuario", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<int>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<bool>("Administrador")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("CodigoAccesoRapido")
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.HasKey("IdContribuyente", "IdUsuario");

                    // The key starts with IdContribuyente, so it cannot serve lookups by IdUsuario
                    // alone. InnoDB needs an index led by IdUsuario for that foreign key and would
                    // create one if this were removed.
                    b.HasIndex("IdUsuario");

                    b.ToTable("ContribuyenteUsuario", (string)null);
                });

            // Discount rule with a caller-supplied key. IdProducto, IdLinea, IdDepartamento and
            // IdReceptor are nullable, and none is a foreign key, so the database does not check
            // them against their tables.
            modelBuilder.Entity("ERP_Service.Model.Descuento", b =>
                {
                    b.Property<long>("IdDescuento")
                        .HasColumnType("bigint");

                    // Nullable with a database default. EF Core leaves the column out of the
                    // INSERT when the value is null, so a discount saved with null reads back as
                    // true. An explicit false is sent as written.
                    b.Property<bool?>("Activo")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool?>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    // date columns hold no time of day. FechaInicio is required and FechaFin may
                    // be null.
                    b.Property<DateOnly?>("FechaFin")
                        .HasColumnType("date");

                    b.Property<DateOnly>("FechaInicio")
                        .HasColumnType("date");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<int?>("IdDepartamento")
                        .HasColumnType("int");

                    b.Property<int?>("IdLinea")
                        .HasColumnType("int");

                    // Fixed width: a one-character code is padded with a space on storage and read
                    // back trimmed.
                    b.Property<string>("IdOrigenDescuento")
                        .IsRequired()
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("char(2)")
                        .IsFixedLength(true);

                    b.Property<long?>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<int?>("IdReceptor")
                        .HasColumnType("int");

                    b.Property<string>("IdTipoDescuento")
                        .IsRequired()
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("char(2)")
                        .IsFixedLength(true);

                    b.Property<int>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<int?>("IdUsuarioModifica")
                        .HasColumnType("int");

                    b.Property<string>("Naturaleza")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    // Holds -999.99 to 999.99 with two decimals. 12.345 is stored as 12.35, and
                    // 1000 does not fit.
                    b.Property<decimal>("PorcentajeDescuento")
                        .HasColumnType("decimal(5, 2)");

                    b.HasKey("IdDescuento");

                    // The table is Descuentos while the entity is Descuento. SQL must use the
                    // ToTable name.
                    b.ToTable("Descuentos", (string)null);
                });

            // Invoice line keyed by (IdFacturaOffline, NumeroLinea). A line number may appear only
            // once per invoice and can repeat across invoices. The lines are deleted with their
            // invoice.
            modelBuilder.Entity("ERP_Service.Model.DetalleFacturaOffline", b =>
                {
                    b.Property<long>("IdFacturaOffline")
                        .HasColumnType("bigint");

                    // smallint caps line numbers at 32,767, and a value above that does not fit.
                    b.Property<short>("NumeroLinea")
                        .HasColumnType("smallint");

                    // decimal(18, 5) holds 13 integer digits and 5 decimals, up to
                    // 9,999,999,999,999.99999. A sixth decimal is rounded, so 1.234565 is stored
                    // as 1.23457. All amount columns on invoices and invoice lines use this type.
                    b.Property<decimal?>("BaseImponible")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("Cajas")
                        .HasColumnType("decimal(18, 2)");

                    // Three decimals. Multiplying two such values can need six, so 1.333 × 1.333 =
                    // 1.776889 would be stored as 1.777.
                    b.Property<decimal>("Cantidad")
                        .HasColumnType("decimal(16, 3)");

                    b.Property<decimal?>("CantidadPresentaciones")
                        .HasColumnType("decimal(16, 3)");

                    b.Property<string>("Codigo")
                        .HasMaxLength(13)
                        .IsUnicode(false)
                        .HasColumnType("varchar(13)");

                    b.Property<string>("CodigoProducto")
                        .HasColumnType("longtext");

                    b.Property<string>("Detalle")
                        .HasMaxLength(200)
                        .IsUnicode(false)
                        .HasColumnType("varchar(200)");

                    // The JSON columns marked IsRequired are NOT NULL. A line saved with any of
                    // them null fails at insert, even when it has nothing to list.
                    b.Property<string>("DetalleFacturaCodigoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("DetalleSurtidos")
                        .HasColumnType("longtext");

                    b.Property<string>("FacturaDescuentoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("FormaFarmaceutica")
                        .HasMaxLength(3)
                        .HasColumnType("varchar(3)");

                    // Neither IdPresentacion nor IdProducto is a foreign key, so a line keeps its
                    // values after the product or presentation row is removed.
                    b.Property<int?>("IdPresentacion")
                        .HasColumnType("int");

                    b.Property<long?>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<string>("IdTipoIvacobradoFabrica")
                        .HasMaxLength(2)
                        .HasColumnType("varchar(2)")
                        .HasColumnName("IdTipoIVACobradoFabrica");

                    b.Property<string>("IdTipoTransaccion")
                        .HasMaxLength(2)
                        .HasColumnType("varchar(2)");

                    b.Property<decimal?>("ImpuestoAsumidoEmisorFabrica")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<string>("ImpuestoFacturaJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<decimal?>("ImpuestoNeto")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("MontoDescuento")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("MontoTotal")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("MontoTotalLinea")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<string>("NaturalezaDescuento")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<string>("NombrePresentacion")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)");

                    b.Property<string>("NumeroVinoSerie")
                        .HasMaxLength(300)
                        .HasColumnType("varchar(300)")
                        .HasColumnName("NumeroVINoSerie");

                    b.Property<string>("PartidaArancelaria")
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .HasColumnType("varchar(15)");

                    b.Property<decimal>("PrecioUnitario")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<string>("RegistroMedicamento")
                        .HasMaxLength(100)
                        .HasColumnType("varchar(100)");

                    b.Property<decimal>("SubTotal")
                        .HasColumnType("decimal(18, 5)");

                    // Only this column uses the utf8_general_ci collation, so comparisons on it
                    // ignore case ('Unid' equals 'UNID'). Joining or comparing it with a column of
                    // a different collation can raise MySQL's illegal mix of collations error.
                    b.Property<string>("UnidadMedida")
                        .IsRequired()
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .HasColumnType("varchar(15)")
                        .UseCollation("utf8_general_ci");

                    b.Property<string>("UnidadMedidaComercial")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<decimal?>("UnidadesPorPresentacion")
                        .HasColumnType("decimal(16, 3)");

                    b.HasKey("IdFacturaOffline", "NumeroLinea");

                    b.ToTable("DetalleFacturaOffline", (string)null);
                });

            // Pro-forma line, under the same key rule as DetalleFacturaOffline: line numbers must
            // be unique within one document, and the lines are deleted with it. Here IdProducto is
            // required, and the JSON columns have shorter names than on invoice lines.
            modelBuilder.Entity("ERP_Service.Model.DetalleFacturaProformaOffline", b =>
                {
                    b.Property<long>("IdFacturaProformaOffline")
                        .HasColumnType("bigint");

                    b.Property<short>("NumeroLinea")
                        .HasColumnType("smallint");

                    b.Property<decimal?>("BaseImponible")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("Cajas")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<decimal>("Cantidad")
                        .HasColumnType("decimal(16, 3)");

                    b.Property<decimal?>("CantidadPresentaciones")
                        .HasColumnType("decimal(16, 3)");

                    b.Property<string>("Codigo")
                        .HasMaxLength(13)
                        .IsUnicode(false)
                        .HasColumnType("varchar(13)");

                    b.Property<string>("DescuentoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("Detalle")
                        .HasMaxLength(200)
                        .IsUnicode(false)
                        .HasColumnType("varchar(200)");

                    b.Property<string>("DetalleCodigoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("DetalleSurtidos")
                        .HasColumnType("longtext");

                    b.Property<int?>("IdPresentacion")
                        .HasColumnType("int");

                    // Non-nullable: a line saved without a product id gets 0. That value is not a
                    // foreign key, so nothing checks it against Producto.
                    b.Property<long>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<string>("ImpuestoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<decimal?>("ImpuestoNeto")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("MontoTotal")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("MontoTotalLinea")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<string>("NombrePresentacion")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)");

                    b.Property<string>("PartidaArancelaria")
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .HasColumnType("varchar(15)");

                    b.Property<decimal>("PrecioUnitario")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("SubTotal")
                        .HasColumnType("decimal(18, 5)");

                    // Same case-insensitive utf8_general_ci collation as on invoice lines, with
                    // the same risk when mixed with other collations in a comparison.
                    b.Property<string>("UnidadMedida")
                        .IsRequired()
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .HasColumnType("varchar(15)")
                        .UseCollation("utf8_general_ci");

                    b.Property<string>("UnidadMedidaComercial")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<decimal?>("UnidadesPorPresentacion")
                        .HasColumnType("decimal(16, 3)");

                    b.HasKey("IdFacturaProformaOffline", "NumeroLinea");

                    b.ToTable("DetalleFacturaProformaOffline", (string)null);
                });

            // Invoice kept locally until sent. Only its detail lines depend on it through a
            // foreign key. IdContribuyente, IdReceptor, IdUsuario, IdFacturaProforma and
            // IdFacturaOriginalParaAnular are plain values, and the E_ and R_ columns hold their
            // own name, identification, address and phone values. The row therefore keeps its
            // contents when those source rows change or are deleted.
            modelBuilder.Entity("ERP_Service.Model.FacturaOffline", b =>
                {
                    b.Property<long>("IdFacturaOffline")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    // AUTO_INCREMENT key: MySQL assigns the id on insert and EF Core reads it
                    // back. Lines added to DetalleFacturas in the same SaveChanges receive the new
                    // id before they are inserted.
                    MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn(b.Property<long>("IdFacturaOffline"));

                    b.Property<bool>("Cerrado")
                        .HasColumnType("tinyint(1)");

                    // No unique index is declared on Clave or NumeroConsecutivo, so the database
                    // accepts two invoices with the same value in either column.
                    b.Property<string>("Clave")
                        .IsRequired()
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.Property<string>("CodigoActividad")
                        .HasMaxLength(6)
                        .IsUnicode(false)
                        .HasColumnType("varchar(6)");

                    b.Property<string>("CodigoActividadReceptor")
                        .HasMaxLength(6)
                        .IsUnicode(false)
                        .HasColumnType("varchar(6)");

                    // The property is nullable but the column is NOT NULL, so saving an invoice
                    // with null here fails.
                    b.Property<bool?>("ComprobanteElectronico")
                        .IsRequired()
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("CondicionVenta")
                        .IsRequired()
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<string>("CondicionVentaOtros")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)");

                    // byte maps to tinyint unsigned, which holds 0 to 255. A larger code does not
                    // fit in any of the address columns using this type.
                    b.Property<byte?>("EBarrio")
                        .HasColumnType("tinyint unsigned")
                        .HasColumnName("E_Barrio");

                    b.Property<byte?>("ECanton")
                        .HasColumnType("tinyint unsigned")
                        .HasColumnName("E_Canton");

                    b.Property<int?>("ECodigoPais")
                        .HasColumnType("int")
                        .HasColumnName("E_CodigoPais");

                    b.Property<string>("ECorreoElectronico")
                        .HasMaxLength(160)
                        .IsUnicode(false)
                        .HasColumnType("varchar(160)")
                        .HasColumnName("E_CorreoElectronico");

                    b.Property<byte?>("EDistrito")
                        .HasColumnType("tinyint unsigned")
                        .HasColumnName("E_Distrito");

                    b.Property<int?>("EFaxCodigoPais")
                        .HasColumnType("int")
                        .HasColumnName("E_Fax_CodigoPais");

                    b.Property<int?>("EFaxNumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("E_Fax_NumTelefono");

                    b.Property<string>("EIdentificacionNumero")
                        .HasMaxLength(12)
                        .IsUnicode(false)
                        .HasColumnType("varchar(12)")
                        .HasColumnName("E_Identificacion_Numero");

                    b.Property<string>("EIdentificacionTipo")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)")
                        .HasColumnName("E_Identificacion_Tipo");

                    b.Property<string>("ENombre")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)")
                        .HasColumnName("E_Nombre");

                    b.Property<string>("ENombreComercial")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)")
                        .HasColumnName("E_NombreComercial");

                    b.Property<int?>("ENumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("E_NumTelefono");

                    b.Property<string>("EOtrasSenas")
                        .HasMaxLength(250)
                        .IsUnicode(false)
                        .HasColumnType("varchar(250)")
                        .HasColumnName("E_OtrasSenas");

                    b.Property<byte?>("EProvincia")
                        .HasColumnType("tinyint unsigned")
                        .HasColumnName("E_Provincia");

                    b.Property<string>("ERegistroFiscal8707")
                        .HasMaxLength(12)
                        .IsUnicode(false)
                        .HasColumnType("varchar(12)")
                        .HasColumnName("E_RegistroFiscal8707");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EmailEnviado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EmailRespuestaEnviado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EnviadoAlAPI")
                        .HasColumnType("tinyint(1)");

                    // tinyint unsigned, from 0 to 255. The value 0 is what an unset property
                    // saves.
                    b.Property<byte>("Estado")
                        .HasColumnType("tinyint unsigned");

                    b.Property<string>("FacturaOtrosCargoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("FacturaReferenciaJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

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

                    b.Property<long?>("IdFacturaOriginalParaAnular")
                        .HasColumnType("bigint");

                    b.Property<long?>("IdFacturaProforma")
                        .HasColumnType("bigint");

                    // longtext and NOT NULL, so an invoice cannot be saved without a value here.
                    b.Property<string>("IdMedioPago")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<int?>("IdOrigenDocumento")
                        .HasColumnType("int");

                    b.Property<int?>("IdReceptor")
                        .HasColumnType("int");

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

                    b.Property<string>("MedioPagoFacturaJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("Moneda")
                        .IsRequired()
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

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

                    // Text here, while Receptor.PlazoCredito is a smallint. Copying between them
                    // needs a conversion, and any smallint value fits in 10 characters: the
                    // longest, -32768, has 6.
                    b.Property<string>("PlazoCredito")
                        .HasMaxLength(10)
                        .IsUnicode(false)
                        .HasColumnType("varchar(10)");

                    b.Property<byte?>("RBarrio")
                        .HasColumnType("tinyint unsigned")
                        .HasColumnName("R_Barrio");

                    b.Property<byte?>("RCanton")
                        .HasColumnType("tinyint unsigned")
                        .HasColumnName("R_Canton");

                    b.Property<int?>("RCodigoPais")
                        .HasColumnType("int")
                        .HasColumnName("R_CodigoPais");

                    b.Property<string>("RCorreoElectronico")
                        .HasMaxLength(160)
                        .IsUnicode(false)
                        .HasColumnType("varchar(160)")
                        .HasColumnName("R_CorreoElectronico");

                    b.Property<byte?>("RDistrito")
                        .HasColumnType("tinyint unsigned")
                        .HasColumnName("R_Distrito");

                    b.Property<int?>("RFaxCodigoPais")
                        .HasColumnType("int")
                        .HasColumnName("R_Fax_CodigoPais");

                    b.Property<int?>("RFaxNumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("R_Fax_NumTelefono");

                    b.Property<string>("RIdentificacionExtranjero")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)")
                        .HasColumnName("R_IdentificacionExtranjero");

                    b.Property<string>("RIdentificacionNumero")
                        .HasMaxLength(12)
                        .IsUnicode(false)
                        .HasColumnType("varchar(12)")
                        .HasColumnName("R_Identificacion_Numero");

                    b.Property<string>("RIdentificacionTipo")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)")
                        .HasColumnName("R_Identificacion_Tipo");

                    b.Property<string>("RNombre")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)")
                        .HasColumnName("R_Nombre");

                    b.Property<string>("RNombreComercial")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)")
                        .HasColumnName("R_NombreComercial");

                    b.Property<int?>("RNumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("R_NumTelefono");

                    b.Property<string>("ROtrasSenas")
                        .HasMaxLength(250)
                        .IsUnicode(false)
                        .HasColumnType("varchar(250)")
                        .HasColumnName("R_OtrasSenas");

                    b.Property<byte?>("RProvincia")
                        .HasColumnType("tinyint unsigned")
                        .HasColumnName("R_Provincia");

                    b.Property<string>("RcodigoJalvofen")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)")
                        .HasColumnName("RCodigoJalvofen");

                    b.Property<string>("Sucursal")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<bool>("Sustituido")
                        .HasColumnType("tinyint(1)");

                    // Five decimals here against two in ContribuyenteAdministracion.TipoCambio, so
                    // a rate read from there always fits without rounding.
                    b.Property<decimal?>("TipoCambio")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("TotalComprobante")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalDescuentos")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalExento")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalExonerado")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalGravado")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalImpuesto")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalIvadevuelto")
                        .HasColumnType("decimal(18, 5)")
                        .HasColumnName("TotalIVADevuelto");

                    b.Property<decimal?>("TotalMercExonerada")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalMercNoSujeta")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalMercanciasExentas")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalMercanciasGravadas")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalNoSujeto")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalOtrosCargos")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServExentos")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServExonerado")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServGravados")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServNoSujeto")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("TotalVenta")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("TotalVentaNeta")
                        .HasColumnType("decimal(18, 5)");

                    // Text longer than 10000 characters is rejected in strict mode, so error
                    // messages have to be cut to that length before saving.
                    b.Property<string>("UltimoError")
                        .HasMaxLength(10000)
                        .IsUnicode(false)
                        .HasColumnType("varchar(10000)");

                    b.HasKey("IdFacturaOffline");

                    b.ToTable("FacturaOffline", (string)null);
                });

            // Pro-forma document with an AUTO_INCREMENT key and the same line cascade as
            // FacturaOffline. Most R fields here have column names equal to their property names,
            // such as Rbarrio and Rcanton, instead of the R_ forms in FacturaOffline. SQL written
            // for one table therefore does not run against the other.
            modelBuilder.Entity("ERP_Service.Model.FacturaProformaOffline", b =>
                {
                    b.Property<long>("IdFacturaProformaOffline")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn(b.Property<long>("IdFacturaProformaOffline"));

                    b.Property<string>("CodigoActividad")
                        .HasMaxLength(6)
                        .IsUnicode(false)
                        .HasColumnType("varchar(6)");

                    b.Property<string>("CodigoActividadReceptor")
                        .HasMaxLength(6)
                        .IsUnicode(false)
                        .HasColumnType("varchar(6)");

                    // Non-nullable bool with a database default of true. EF Core treats false as
                    // unset and leaves the column out of the INSERT, so a new pro-forma saved with
                    // false is stored as true. An update after the insert does keep false.
                    b.Property<bool>("ComprobanteElectronico")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<string>("CondicionVenta")
                        .IsRequired()
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<string>("CondicionVentaOtros")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)");

                    b.Property<string>("ERegistroFiscal8707")
                        .HasMaxLength(12)
                        .IsUnicode(false)
                        .HasColumnType("varchar(12)")
                        .HasColumnName("E_RegistroFiscal8707");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EnviadoAlAPI")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("EsAgropecuario")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("EsConsignacion")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("EsPedido")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime?>("FechaFacturada")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<int?>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<long?>("IdFactura")
                        .HasColumnType("bigint");

                    b.Property<int?>("IdOrigenDocumento")
                        .HasColumnType("int");

                    b.Property<int?>("IdReceptor")
                        .HasColumnType("int");

                    b.Property<string>("IdTerminal")
                        .HasMaxLength(5)
                        .IsUnicode(false)
                        .HasColumnType("varchar(5)");

                    b.Property<string>("IdTipoDocumento")
                        .HasMaxLength(2)
                        .HasColumnType("varchar(2)");

                    // Required here, while IdUsuario on FacturaOffline is nullable.
                    b.Property<int>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<string>("MedioPagoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("Moneda")
                        .IsRequired()
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<string>("NotaCxc")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)");

                    b.Property<string>("NumeroConsecutivo")
                        .IsRequired()
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("OtroTextoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("OtrosCargoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<bool?>("PedidoAceptado")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("PlazoCredito")
                        .HasMaxLength(10)
                        .IsUnicode(false)
                        .HasColumnType("varchar(10)");

                    b.Property<byte?>("Rbarrio")
                        .HasColumnType("tinyint unsigned");

                    b.Property<byte?>("Rcanton")
                        .HasColumnType("tinyint unsigned");

                    b.Property<int?>("RcodigoPais")
                        .HasColumnType("int");

                    b.Property<string>("RcorreoElectronico")
                        .HasMaxLength(160)
                        .HasColumnType("varchar(160)");

                    b.Property<byte?>("Rdistrito")
                        .HasColumnType("tinyint unsigned");

                    b.Property<string>("ReferenciaJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    // Up to 20 characters here, against 12 in
                    // FacturaOffline.R_Identificacion_Numero. A value longer than 12 copied from a
                    // pro-forma into an invoice is rejected in strict SQL mode.
                    b.Property<string>("RidentificacionNumero")
                        .HasMaxLength(20)
                        .HasColumnType("varchar(20)");

                    // longtext with no length limit, while the matching invoice column is
                    // varchar(2).
                    b.Property<string>("RidentificacionTipo")
                        .HasColumnType("longtext");

                    b.Property<string>("Rnombre")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)")
                        .HasColumnName("RNombre");

                    b.Property<string>("RnombreComercial")
                        .HasMaxLength(80)
                        .HasColumnType("varchar(80)");

                    b.Property<int?>("RnumTelefono")
                        .HasColumnType("int");

                    b.Property<string>("RotrasSenas")
                        .HasMaxLength(250)
                        .HasColumnType("varchar(250)");

                    b.Property<byte?>("Rprovincia")
                        .HasColumnType("tinyint unsigned");

                    b.Property<string>("Sucursal")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<decimal?>("TipoCambio")
                        .HasColumnType("decimal(18, 5)");

                    // Required, so a pro-forma cannot be saved with TipoDocumentoTemporal null.
                    b.Property<string>("TipoDocumentoTemporal")
                        .IsRequired()
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<decimal>("TotalComprobante")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalDescuentos")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalExento")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalExonerado")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalGravado")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalImpuesto")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalIvadevuelto")
                        .HasColumnType("decimal(18, 5)")
                        .HasColumnName("TotalIVADevuelto");

                    b.Property<decimal?>("TotalMercExonerada")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalMercNoSujeta")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalMercanciasExentas")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalMercanciasGravadas")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalNoSujeto")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalOtrosCargos")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServExentos")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServExonerado")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServGravados")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServNoSujeto")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("TotalVenta")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("TotalVentaNeta")
                        .HasColumnType("decimal(18, 5)");

                    b.HasKey("IdFacturaProformaOffline");

                    b.ToTable("FacturaProformaOffline", (string)null);
                });

            // One-to-one with Contribuyente, keyed by its id and deleted with it. Logo is longblob
            // and Html is longtext, up to 4 GB each, and both are loaded whenever the entity is
            // queried unless the query selects other columns.
            modelBuilder.Entity("ERP_Service.Model.FacturasFormato", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<string>("Html")
                        .IsUnicode(false)
                        .HasColumnType("longtext");

                    b.Property<byte[]>("Logo")
                        .HasColumnType("longblob");

                    b.HasKey("IdContribuyente");

                    b.ToTable("FacturasFormato", (string)null);
                });

            // Sync timestamps per taxpayer and table. The id is AUTO_INCREMENT, and
            // IdContribuyente has neither an index nor a unique constraint, so nothing in the
            // schema keeps it to one row per taxpayer.
            modelBuilder.Entity("ERP_Service.Model.FechaSincronizacion", b =>
                {
                    b.Property<int>("IdFechaSincronizacion")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn(b.Property<int>("IdFechaSincronizacion"));

                    // datetime(6) keeps microseconds. The plain datetime columns elsewhere, such
                    // as FechaModifica, are rounded by MySQL to whole seconds, so 10:00:00.700000
                    // here becomes 10:00:01 there. All nine timestamps are non-nullable and must
                    // be set on insert.
                    b.Property<DateTime>("ActividadesEconomicas")
                        .HasColumnType("datetime(6)");

                    b.Property<DateTime>("Clientes")
                        .HasColumnType("datetime(6)");

                    b.Property<DateTime>("Contribuyentes")
                        .HasColumnType("datetime(6)");

                    b.Property<DateTime>("Descuentos")
                        .HasColumnType("datetime(6)");

                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<DateTime>("OrigenDocumentos")
                        .HasColumnType("datetime(6)");

                    b.Property<DateTime>("PresentacionesProducto")
                        .HasColumnType("datetime(6)");

                    b.Property<DateTime>("Productos")
                        .HasColumnType("datetime(6)");

                    b.Property<DateTime>("TipoPrecios")
                        .HasColumnType("datetime(6)");

                    b.Property<DateTime>("Usuarios")
                        .HasColumnType("datetime(6)");

                    b.HasKey("IdFechaSincronizacion");

                    b.ToTable("FechaSincronizacion", (string)null);
                });

            modelBuilder.Entity("ERP_Service.Model.OrigenDocumento", b =>
                {
                    b.Property<int>("IdOrigenDocumento")
                        .HasColumnType("int");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<string>("Nombre")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)");

                    b.HasKey("IdOrigenDocumento");

                    b.ToTable("OrigenDocumento", (string)null);
                });

            // Presentation catalogue with a caller-supplied id. Deleting a row cascades to every
            // ProductoPresentacion that uses it. IdSucursal is required here.
            modelBuilder.Entity("ERP_Service.Model.PresentacionProducto", b =>
                {
                    b.Property<int>("IdPresentacion")
                        .HasColumnType("int");

                    b.Property<bool>("Activo")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("Codigo")
                        .HasMaxLength(10)
                        .IsUnicode(false)
                        .HasColumnType("varchar(10)");

                    b.Property<string>("Descripcion")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)");

                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<string>("IdSucursal")
                        .IsRequired()
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.HasKey("IdPresentacion");

                    b.ToTable("PresentacionProducto", (string)null);
                });

            // Product keyed by a caller-supplied id. Deleting it cascades to its prices, taxes,
            // presentations, equivalences and its own package lines. The delete is refused while
            // the product is a component in another product's package, because IdProductoLinea is
            // Restrict.
            modelBuilder.Entity("ERP_Service.Model.Producto", b =>
                {
                    b.Property<long>("IdProducto")
                        .HasColumnType("bigint");

                    // The property is nullable but the column is NOT NULL, so saving a product
                    // with Activo null fails.
                    b.Property<bool?>("Activo")
                        .IsRequired()
                        .HasColumnType("tinyint(1)");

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

                    b.Property<string>("CodigoJalvofen")
                        .HasMaxLength(14)
                        .IsUnicode(false)
                        .HasColumnType("varchar(14)");

                    b.Property<decimal?>("CostoReal")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<string>("Detalle")
                        .IsRequired()
                        .HasMaxLength(200)
                        .IsUnicode(false)
                        .HasColumnType("varchar(200)");

                    b.Property<string>("DetalleSurtidos")
                        .HasColumnType("longtext");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EsExento")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("EsPaquete")
                        .HasColumnType("tinyint(1)");

                    // Two decimals, while line quantities carry three. Subtracting 0.125 from
                    // 10.00 gives 9.875, which is stored as 9.88.
                    b.Property<decimal?>("Existencia")
                        .HasColumnType("decimal(18, 2)");

                    // Non-nullable here, unlike FechaModifica on most other tables, so every
                    // product save must set it.
                    b.Property<DateTime>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<string>("FormaFarmaceutica")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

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

                    b.Property<string>("IdTipoIvacobradoFabrica")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)")
                        .HasColumnName("IdTipoIVACobradoFabrica");

                    b.Property<int>("IdTipoProducto")
                        .HasColumnType("int");

                    b.Property<string>("IdTipoTransaccion")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<string>("NumeroVinoSerie")
                        .HasMaxLength(300)
                        .IsUnicode(false)
                        .HasColumnType("varchar(300)")
                        .HasColumnName("NumeroVINoSerie");

                    b.Property<bool?>("PermiteExistenciaNegativa")
                        .HasColumnType("tinyint(1)");

                    b.Property<decimal?>("PrecioLista")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<decimal?>("PrecioSugerido")
                        .HasColumnType("decimal(18, 2)");

                    // Four decimals here and five on invoice lines. This holds up to
                    // 999,999,999,999.9999 with 12 integer digits.
                    b.Property<decimal>("PrecioUnitario")
                        .HasColumnType("decimal(16, 4)");

                    b.Property<string>("RegistroMedicamento")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)");

                    b.Property<decimal?>("StockMaximo")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<decimal?>("StockMinimo")
                        .HasColumnType("decimal(18, 2)");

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
                        .HasColumnType("decimal(18, 2)");

                    b.HasKey("IdProducto");

                    b.ToTable("Producto", (string)null);
                });

            // Only IdProducto is a foreign key, and it is optional and cascading.
            // IdProductoEquivalente is not checked against Producto and keeps its value after that
            // product is deleted.
            modelBuilder.Entity("ERP_Service.Model.ProductoEquivalencia", b =>
                {
                    b.Property<long>("IdProductoEquivalencias")
                        .HasColumnType("bigint");

                    b.Property<string>("Codigo")
                        .IsRequired()
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("Detalle")
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.Property<long?>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<long?>("IdProductoEquivalente")
                        .HasColumnType("bigint");

                    b.HasKey("IdProductoEquivalencias");

                    b.HasIndex("IdProducto");

                    b.ToTable("ProductoEquivalencia", (string)null);
                });

            // Tax row of a product, deleted together with the product.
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

                    // decimal(5, 4) allows one integer digit and four decimals, from -9.9999 to
                    // 9.9999. The value 10 does not fit, and 0.12345 is stored as 0.1235.
                    b.Property<decimal?>("FactorIva")
                        .HasColumnType("decimal(5, 4)")
                        .HasColumnName("FactorIVA");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<string>("IdTarifaImpuesto")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<decimal>("Monto")
                        .HasColumnType("decimal(16, 4)");

                    // One row per tax type per product. A second row with the same IdTipoImpuesto
                    // for the same product fails on the primary key.
                    b.HasKey("IdProducto", "IdTipoImpuesto");

                    b.ToTable("ProductoImpuesto", (string)null);
                });

            // One component line of a package. IdProducto is the package and IdProductoLinea the
            // component, and both point at Producto. The id is AUTO_INCREMENT.
            modelBuilder.Entity("ERP_Service.Model.ProductoLineaPaquete", b =>
                {
                    b.Property<int>("IdProductoLineaPaquete")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn(b.Property<int>("IdProductoLineaPaquete"));

                    // Three decimals, the same scale as the line quantities.
                    b.Property<decimal>("Cantidad")
                        .HasColumnType("decimal(18, 3)");

                    b.Property<string>("CodigoCabys")
                        .HasMaxLength(13)
                        .IsUnicode(false)
                        .HasColumnType("varchar(13)");

                    // Same decimal(5, 4) range as ProductoImpuesto.FactorIVA, but with no explicit
                    // column name: here the column is FactorIva.
                    b.Property<decimal?>("FactorIva")
                        .HasColumnType("decimal(5, 4)");

                    b.Property<long>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<long>("IdProductoLinea")
                        .HasColumnType("bigint");

                    b.Property<string>("IdTarifaImpuesto")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<decimal>("PrecioUnitarioConImpuestos")
                        .HasColumnType("decimal(18, 4)");

                    b.Property<string>("UnidadMedida")
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .HasColumnType("varchar(15)");

                    b.HasKey("IdProductoLineaPaquete");

                    // Each foreign key column gets its own index, because neither column leads the
                    // key. InnoDB requires such an index for a foreign key.
                    b.HasIndex("IdProducto");

                    b.HasIndex("IdProductoLinea");

                    b.ToTable("ProductoLineaPaquete", (string)null);
                });

            // Price per product and price type, keyed by a caller-supplied IdPrecio. Nothing stops
            // two rows with the same IdProducto and IdTipoPrecio, and IdTipoPrecio is not checked
            // against TipoPrecio.
            modelBuilder.Entity("ERP_Service.Model.ProductoPrecio", b =>
                {
                    b.Property<int>("IdPrecio")
                        .HasColumnType("int");

                    b.Property<long>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<short>("IdTipoPrecio")
                        .HasColumnType("smallint");

                    b.Property<decimal>("MargenPorcentaje")
                        .HasColumnType("decimal(18, 4)");

                    b.Property<decimal>("Precio")
                        .HasColumnType("decimal(18, 4)");

                    // Rounded to two decimals while Precio keeps four. A value computed as 10.1234
                    // × 1.13 = 11.439442 is stored as 11.44.
                    b.Property<decimal>("PrecioConImpuesto")
                        .HasColumnType("decimal(16, 2)");

                    b.Property<decimal>("UtilidadPorcentaje")
                        .HasColumnType("decimal(18, 4)");

                    b.HasKey("IdPrecio");

                    b.HasIndex("IdProducto");

                    b.ToTable("ProductoPrecio", (string)null);
                });

            // Links a product to a presentation, with its own unit count and optional price
            // override. Deleting either the product or the presentation deletes this row. No
            // unique index covers (IdProducto, IdPresentacion), so the same pair can appear twice.
            modelBuilder.Entity("ERP_Service.Model.ProductoPresentacion", b =>
                {
                    b.Property<long>("IdProductoPresentacion")
                        .HasColumnType("bigint");

                    b.Property<bool>("Activo")
                        .HasColumnType("tinyint(1)");

                    // Three decimals, the same scale as UnidadesPorPresentacion on invoice lines,
                    // so copying the count across loses nothing.
                    b.Property<decimal>("CantidadUnidades")
                        .HasColumnType("decimal(16,3)");

                    b.Property<DateTime>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<int>("IdPresentacion")
                        .HasColumnType("int");

                    b.Property<long>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<decimal?>("PrecioOverride")
                        .HasColumnType("decimal(18,5)");

                    b.HasKey("IdProductoPresentacion");

                    b.HasIndex("IdPresentacion");

                    b.HasIndex("IdProducto");

                    b.ToTable("ProductoPresentacion", (string)null);
                });

            // Customer with a caller-supplied id. ReceptorOtrosValores rows cascade with it.
            // Invoices and discounts hold IdReceptor only as a plain value, so they are not
            // touched.
            modelBuilder.Entity("ERP_Service.Model.Receptor", b =>
                {
                    b.Property<int>("IdReceptor")
                        .HasColumnType("int");

                    b.Property<bool?>("Activo")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("Barrio")
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.Property<int?>("Canton")
                        .HasColumnType("int");

                    b.Property<bool?>("ClienteJalvofen")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("CodigoActividad")
                        .HasMaxLength(6)
                        .IsUnicode(false)
                        .HasColumnType("varchar(6)");

                    b.Property<string>("CodigoJalvofen")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("CorreoElectronico")
                        .HasMaxLength(60)
                        .IsUnicode(false)
                        .HasColumnType("varchar(60)");

                    b.Property<int?>("Distrito")
                        .HasColumnType("int");

                    b.Property<bool?>("EsPatentado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("Estado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("EstadoPv")
                        .HasColumnType("tinyint(1)")
                        .HasColumnName("EstadoPV");

                    // Stored as text here, while Contribuyente stores country codes as int, so a
                    // leading zero survives only in this table.
                    b.Property<string>("FaxCodigoPais")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)")
                        .HasColumnName("Fax_CodigoPais");

                    b.Property<int?>("FaxNumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("Fax_NumTelefono");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<int?>("IdJalvofenRuta")
                        .HasColumnType("int");

                    b.Property<int?>("IdJalvofenVendedor")
                        .HasColumnType("int");

                    b.Property<int?>("IdJalvofenZonaVenta")
                        .HasColumnType("int");

                    b.Property<string>("IdSucursal")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<string>("IdTipoDocumento")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<short?>("IdTipoPrecio")
                        .HasColumnType("smallint");

                    b.Property<int?>("IdTipoPuntoVenta")
                        .HasColumnType("int");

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

                    // Latitud and Longitud are text, so sorting or range filters compare strings:
                    // '10.5' sorts before '9.2'.
                    b.Property<string>("Latitud")
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .HasColumnType("varchar(15)");

                    // LimiteCredito and SaldoActual are NOT NULL with two decimals. An unset value
                    // saves as 0.00.
                    b.Property<decimal>("LimiteCredito")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<string>("Longitud")
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .HasColumnType("varchar(15)");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<string>("NombreComercial")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<string>("NombreRuta")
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

                    b.Property<short?>("PlazoCredito")
                        .HasColumnType("smallint");

                    b.Property<int?>("Provincia")
                        .HasColumnType("int");

                    b.Property<decimal>("SaldoActual")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<string>("TelCodigoPais")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)")
                        .HasColumnName("Tel_CodigoPais");

                    b.Property<int?>("TelNumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("Tel_NumTelefono");

                    b.Property<bool?>("TiqueteSimplificado")
                        .HasColumnType("tinyint(1)");

                    b.HasKey("IdReceptor");

                    b.ToTable("Receptor", (string)null);
                });

            // Extra per-customer field definitions. The entity name ends in Valore while the table
            // is ReceptorOtrosValores. The rows are deleted with their Receptor.
            modelBuilder.Entity("ERP_Service.Model.ReceptorOtrosValore", b =>
                {
                    b.Property<int>("IdReceptorOtrosValores")
                        .HasColumnType("int");

                    b.Property<int>("IdReceptor")
                        .HasColumnType("int");

                    b.Property<string>("IdTipoCampo")
                        .IsRequired()
                        .HasMaxLength(2)
                        .HasColumnType("varchar(2)");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasMaxLength(60)
                        .IsUnicode(false)
                        .HasColumnType("varchar(60)");

                    b.Property<string>("NombreXml")
                        .IsRequired()
                        .HasMaxLength(500)
                        .IsUnicode(false)
                        .HasColumnType("varchar(500)")
                        .HasColumnName("NombreXML");

                    b.Property<bool>("Requerido")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("ValorPredeterminado")
                        .HasMaxLength(500)
                        .IsUnicode(false)
                        .HasColumnType("varchar(500)");

                    b.HasKey("IdReceptorOtrosValores");

                    b.HasIndex("IdReceptor");

                    b.ToTable("ReceptorOtrosValores", (string)null);
                });

            // Branch of a taxpayer, keyed by (IdContribuyente, IdSucursal), so the same branch
            // code can be reused by different taxpayers. It is deleted with its Contribuyente, and
            // deleting it deletes its terminals.
            modelBuilder.Entity("ERP_Service.Model.Sucursal", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    // char(3) pads codes shorter than three characters with spaces and returns
                    // them trimmed. Terminal and UsuarioAcceso use the same fixed width.
                    b.Property<string>("IdSucursal")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("char(3)")
                        .IsFixedLength(true);

                    b.Property<bool?>("AgrupaProductosEnTiquete")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("CodigoClienteJalvofenMenudeo")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<short?>("CopiasEncomienda")
                        .HasColumnType("smallint");

                    b.Property<short?>("CopiasFacCredito")
                        .HasColumnType("smallint");

                    b.Property<short?>("CopiasFactura")
                        .HasColumnType("smallint");

                    b.Property<short?>("CopiasRecibos")
                        .HasColumnType("smallint");

                    b.Property<string>("CorreoElectronico")
                        .HasMaxLength(60)
                        .IsUnicode(false)
                        .HasColumnType("varchar(60)");

                    b.Property<bool?>("DesactivaCuentasPorCobrar")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("DesactivaValidacionTarifas")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("DescuentoEnTiquetes")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("Encomiendas")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("EspacioFirmaTiqueteContado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("ExistenciaSoloLectura")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("FacturacionHorizontal")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<bool?>("HabilitaBloqueoPantalla")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaBtnGuardarSinImprimir")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaBtnImpServicio")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaColumnaDescuento")
                        .HasColumnType("tinyint(1)");

                    // Same rule as the other nullable defaults: null on insert becomes true in the
                    // database, and false is stored as false.
                    b.Property<bool?>("HabilitaColumnaSubtotal")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool?>("HabilitaCompraSimplificada")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaDescuentosRecibosCxc")
                        .HasColumnType("tinyint(1)")
                        .HasColumnName("HabilitaDescuentosRecibosCXC");

                    b.Property<bool?>("HabilitaGastosNoFacturados")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaPresentacionesProducto")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaSelectorPrecioProgresivo")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaimpresionA5")
                        .HasColumnType("tinyint(1)");

                    b.Property<int?>("IdBarcodeSettings")
                        .HasColumnType("int");

                    // Not a foreign key, so the default customer is not checked against Receptor.
                    b.Property<int?>("IdReceptorDefecto")
                        .HasColumnType("int");

                    b.Property<int?>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<bool?>("IncluyeTotalDolaresTiquete")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("InfoDeSucursalEnTiquetes")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("LecturaCodigoBalanza")
                        .HasColumnType("tinyint(1)");

                    // Non-nullable int with a database default of 4. EF Core omits the CLR default
                    // 0 from the INSERT, so a new branch saved with 0 gets 4.
                    // Terminal.MaxDocumentosEnCurso is nullable and has no default.
                    b.Property<int>("MaxDocumentosEnCurso")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValue(4);

                    b.Property<bool?>("MuestraCodigoProductoEnTiquete")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("MuestraNombreComercialLista")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("MuestraTerminalEnTiquete")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("MuestraTipoCambio")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("NaturalezaDescuento")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.Property<string>("NombreClientePedidosL")
                        .HasMaxLength(60)
                        .HasColumnType("varchar(60)");

                    b.Property<bool?>("OcultarVentanaConfirmarVuelto")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("OcultarVentanaVuelto")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("OrdenarLineasEnTiquete")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("OtrasSenas")
                        .HasMaxLength(250)
                        .IsUnicode(false)
                        .HasColumnType("varchar(250)");

                    b.Property<bool?>("PermiteDecimalesEnUnidades")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("PermiteEditarDescripcionProducto")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("PermiteEditarPrecioVenta")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("PrecioVentaEdita")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    // decimal(65,30) is the widest DECIMAL MySQL allows: 35 integer digits and 30
                    // decimals.
                    b.Property<decimal?>("TasaInteres")
                        .HasColumnType("decimal(65,30)");

                    b.Property<string>("Telefono")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("TextoFacturaContado")
                        .HasMaxLength(500)
                        .HasColumnType("varchar(500)");

                    b.Property<string>("TextoFacturaCredito")
                        .HasMaxLength(500)
                        .HasColumnType("varchar(500)");

                    b.Property<string>("TextoFirmaTiquete")
                        .HasColumnType("varchar(100)");

                    b.Property<string>("TextoProformas")
                        .HasMaxLength(500)
                        .HasColumnType("varchar(500)");

                    b.Property<short?>("TipoBusquedaClientes")
                        .HasColumnType("smallint");

                    b.Property<short?>("TipoBusquedaProductos")
                        .HasColumnType("smallint");

                    b.Property<string>("TipoImpresionDocumentoCredito")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<bool?>("TiqueteSimplificadoDefecto")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("UsaTarifasAgropecuarias")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("UsaTipoPrecioPorCliente")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("ValidarStockProforma")
                        .HasColumnType("tinyint(1)");

                    b.HasKey("IdContribuyente", "IdSucursal");

                    b.ToTable("Sucursal", (string)null);
                });

            // Terminal of a branch, keyed by (IdContribuyente, IdSucursal, IdTerminal). Because
            // the first two columns reference Sucursal, a terminal can only be inserted under a
            // branch that already exists, and it is deleted with that branch.
            modelBuilder.Entity("ERP_Service.Model.Terminal", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<string>("IdSucursal")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("char(3)")
                        .IsFixedLength(true);

                    // char(5), padded and trimmed like the branch code.
                    b.Property<string>("IdTerminal")
                        .HasMaxLength(5)
                        .IsUnicode(false)
                        .HasColumnType("char(5)")
                        .IsFixedLength(true);

                    b.Property<bool?>("BloqueaSelectorTipoPrecio")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("BndatafonoId")
                        .HasMaxLength(10)
                        .IsUnicode(false)
                        .HasColumnType("varchar(10)")
                        .HasColumnName("BNDatafonoId");

                    b.Property<bool?>("BuscaClientTiempoReal")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("BuscaProdTiempoReal")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EsTactil")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("FormatoImpresion")
                        .HasMaxLength(10)
                        .IsUnicode(false)
                        .HasColumnType("varchar(10)");

                    b.Property<int?>("IdOrigenDocumento")
                        .HasColumnType("int");

                    b.Property<string>("IdTipoDocumentoDefecto")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<short?>("IdTipoPrecio")
                        .HasColumnType("smallint");

                    b.Property<int?>("MaxDocumentosEnCurso")
                        .HasColumnType("int");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.Property<bool?>("SustituyeTabPorEnter")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("UsaDatafonoBn")
                        .HasColumnType("tinyint(1)")
                        .HasColumnName("UsaDatafonoBN");

                    // The foreign key to Sucursal is (IdContribuyente, IdSucursal), which is this
                    // key's own prefix, so InnoDB can use the key for it and no separate index is
                    // declared.
                    b.HasKey("IdContribuyente", "IdSucursal", "IdTerminal");

                    b.ToTable("Terminal", (string)null);
                });

            // Price type keyed by a caller-supplied smallint. ProductoPrecio, Receptor and
            // Terminal store the same smallint with no foreign key to it.
            modelBuilder.Entity("ERP_Service.Model.TipoPrecio", b =>
                {
                    b.Property<short>("IdTipoPrecio")
                        .HasColumnType("smallint");

                    b.Property<bool>("Activo")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<int?>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<string>("IdSucursal")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<string>("Nombre")
                        .HasMaxLength(30)
                        .IsUnicode(false)
                        .HasColumnType("varchar(30)");

                    b.Property<short?>("Prioridad")
                        .HasColumnType("smallint");

                    b.HasKey("IdTipoPrecio");

                    b.ToTable("TipoPrecio", (string)null);
                });

            // User with a caller-supplied id. The link to Contribuyente is optional, and access
            // rows and taxpayer links cascade from it.
            modelBuilder.Entity("ERP_Service.Model.Usuario", b =>
                {
                    b.Property<int>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<string>("Cedula")
                        .IsRequired()
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("Codigo")
                        .HasMaxLength(25)
                        .IsUnicode(false)
                        .HasColumnType("varchar(25)");

                    b.Property<string>("Contrasena")
                        .IsRequired()
                        .HasMaxLength(200)
                        .IsUnicode(false)
                        .HasColumnType("varchar(200)");

                    b.Property<string>("Correo")
                        .IsRequired()
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.Property<bool>("Estado")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("Fbclid")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)")
                        .HasColumnName("fbclid");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<int?>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<int?>("IdReferido")
                        .HasColumnType("int");

                    b.Property<bool>("ImpresionTexto")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("IsAdministrador")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("IsContador")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("IsContribuyente")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("IsEmpleado")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<bool>("Terminos")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime?>("TerminosFecha")
                        .HasColumnType("datetime");

                    b.Property<string>("TerminosIp")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)")
                        .HasColumnName("TerminosIP");

                    b.Property<DateTime?>("UltimoCambioContrasena")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("UltimoLogin")
                        .HasColumnType("datetime");

                    b.HasKey("IdUsuario");

                    // Index for the optional foreign key to Contribuyente, which InnoDB requires.
                    b.HasIndex("IdContribuyente");

                    b.ToTable("Usuario", (string)null);
                });

            // Permission set for a user at one terminal. Only IdUsuario is a foreign key,
            // cascading from Usuario. IdContribuyente, IdSucursal and IdTerminal are required, but
            // the database does not check them against Terminal, and no index makes a user and
            // terminal pair unique.
            modelBuilder.Entity("ERP_Service.Model.UsuarioAcceso", b =>
                {
                    b.Property<int>("IdAcceso")
                        .HasColumnType("int");

                    // Activo, Cierre, CuentasPorCobrar, CuentasPorPagar, Devolucion, Facturar,
                    // Inventario and PermiteAnularDocumentos are all non-nullable bools with a
                    // database default of true. EF Core sends no value when the property holds the
                    // CLR default false, so a new row saved with false in any of them is stored as
                    // true. A later update does store false.
                    b.Property<bool>("Activo")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool?>("AplicaTomaFisica")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("BloquearEnCadaFactura")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("BloquearEnCadaPedidoLocal")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("BloqueoCierreCaja")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime?>("Caducidad")
                        .HasColumnType("datetime");

                    b.Property<bool>("Cierre")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool?>("Clientes")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("ClientesEditar")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("CodigoSupervisor")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<bool?>("Consignaciones")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("CuentasPorCobrar")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool>("CuentasPorPagar")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool?>("Dashboard")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("Devolucion")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool?>("DevolucionProveedores")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("EditaFacturaCompra")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("EliminaProformas")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("EliminarPedidosLocales")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("Facturar")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool?>("FacturarPedidosLocales")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<bool?>("GastosNoFacturados")
                        .HasColumnType("tinyint(1)");

                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    // Required fixed-width codes with the same widths as the Terminal key. They
                    // are not a foreign key to Terminal.
                    b.Property<string>("IdSucursal")
                        .IsRequired()
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("char(3)")
                        .IsFixedLength(true);

                    b.Property<string>("IdTerminal")
                        .IsRequired()
                        .HasMaxLength(5)
                        .IsUnicode(false)
                        .HasColumnType("char(5)")
                        .IsFixedLength(true);

                    b.Property<int>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<bool?>("Informes")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("IngresarPedidosLocales")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("Inventario")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool?>("ListaCierreCaja")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("ListaFacturas")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("ListaPedidosLocales")
                        .HasColumnType("tinyint(1)");

                    // Two decimals: 12.345 is stored as 12.35.
                    b.Property<decimal?>("MaxDescuento")
                        .HasColumnType("decimal(16, 2)");

                    b.Property<bool?>("OpcionesJalvofen")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("Pedidos")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("PedidosBorrar")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("PedidosTemporales")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("PermiteAnularDocumentos")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool?>("PermiteClonarDocumentos")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("PermiteEditarExistencias")
                        .HasColumnType("tinyint(1)");

                    // Non-nullable with no default, so false is stored as false, unlike the flags
                    // that default to true.
                    b.Property<bool>("PermiteEditarPrecioVenta")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("Productos")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("ProductosEditar")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("Proformas")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("Proveedores")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("RcBorrarLineas")
                        .HasColumnType("tinyint(1)")
                        .HasColumnName("RC_BorrarLineas");

                    b.Property<bool?>("ReportesFinancieros")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("RequiereSupervisorAbrirCajon")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("RequiereSupervisorEditarPrecio")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("SoloAccesoLocal")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("Sucursales")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("Supervisor")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("Usuarios")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("VinculacionProductos")
                        .HasColumnType("tinyint(1)");

                    b.HasKey("IdAcceso");

                    b.HasIndex("IdUsuario");

                    b.ToTable("UsuarioAcceso", (string)null);
                });

            // Required cascade. EF Core deletes the loaded activity links itself, and the ON
            // DELETE CASCADE in the database removes the rest.
            modelBuilder.Entity("ERP_Service.Model.ContribuyenteActividadEconomica", b =>
                {
                    b.HasOne("ERP_Service.Model.Contribuyente", "IdContribuyenteNavigation")
                        .WithMany("ContribuyenteActividadEconomicas")
                        .HasForeignKey("IdContribuyente")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdContribuyenteNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ContribuyenteAdministracion", b =>
                {
                    // WithOne, with the foreign key on the dependent's own key, makes this
                    // one-to-one. A second administration row for the same taxpayer fails on the
                    // primary key.
                    b.HasOne("ERP_Service.Model.Contribuyente", "IdContribuyenteNavigation")
                        .WithOne("ContribuyenteAdministracion")
                        .HasForeignKey("ERP_Service.Model.ContribuyenteAdministracion", "IdContribuyente")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdContribuyenteNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ContribuyenteUsuario", b =>
                {
                    b.HasOne("ERP_Service.Model.Contribuyente", "IdContribuyenteNavigation")
                        .WithMany("ContribuyenteUsuarios")
                        .HasForeignKey("IdContribuyente")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // A second cascade into the same table: deleting a Usuario removes its links
                    // to every taxpayer.
                    b.HasOne("ERP_Service.Model.Usuario", "IdUsuarioNavigation")
                        .WithMany("ContribuyenteUsuarios")
                        .HasForeignKey("IdUsuario")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdContribuyenteNavigation");

                    b.Navigation("IdUsuarioNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.DetalleFacturaOffline", b =>
                {
                    // Lines are deleted with their invoice, by EF Core for loaded lines and by the
                    // database for the rest.
                    b.HasOne("ERP_Service.Model.FacturaOffline", "IdFacturaOfflineNavigation")
                        .WithMany("DetalleFacturas")
                        .HasForeignKey("IdFacturaOffline")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdFacturaOfflineNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.DetalleFacturaProformaOffline", b =>
                {
                    b.HasOne("ERP_Service.Model.FacturaProformaOffline", "IdFacturaProformaOfflineNavigation")
                        .WithMany("DetalleFacturaProformas")
                        .HasForeignKey("IdFacturaProformaOffline")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdFacturaProformaOfflineNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.FacturasFormato", b =>
                {
                    b.HasOne("ERP_Service.Model.Contribuyente", "IdContribuyenteNavigation")
                        .WithOne("FacturasFormato")
                        .HasForeignKey("ERP_Service.Model.FacturasFormato", "IdContribuyente")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdContribuyenteNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoEquivalencia", b =>
                {
                    // Optional: rows with IdProducto null belong to no product and survive any
                    // product delete. Rows with a product set are deleted with it.
                    b.HasOne("ERP_Service.Model.Producto", "IdProductoNavigation")
                        .WithMany("ProductoEquivalenciaIdProductoNavigations")
                        .HasForeignKey("IdProducto")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.Navigation("IdProductoNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoImpuesto", b =>
                {
                    b.HasOne("ERP_Service.Model.Producto", "IdProductoNavigation")
                        .WithMany("ProductoImpuestos")
                        .HasForeignKey("IdProducto")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdProductoNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoLineaPaquete", b =>
                {
                    // Cascade from the package product. Deleting a package deletes every line
                    // listed under it, whether or not those lines are loaded.
                    b.HasOne("ERP_Service.Model.Producto", "IdProductoNavigation")
                        .WithMany("ProductoLineaPaqueteIdProductoNavigations")
                        .HasForeignKey("IdProducto")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Restrict on the component side. A product that is still used as a line
                    // inside another package cannot be deleted until those ProductoLineaPaquete
                    // rows are gone. The cascade on IdProducto above removes a package's own lines
                    // when the package is deleted.
                    b.HasOne("ERP_Service.Model.Producto", "IdProductoLineaNavigation")
                        .WithMany("ProductoLineaPaqueteIdProductoLineaNavigations")
                        .HasForeignKey("IdProductoLinea")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("IdProductoLineaNavigation");

                    b.Navigation("IdProductoNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoPrecio", b =>
                {
                    b.HasOne("ERP_Service.Model.Producto", "IdProductoNavigation")
                        .WithMany("ProductoPrecios")
                        .HasForeignKey("IdProducto")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdProductoNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoPresentacion", b =>
                {
                    // WithMany() with no collection means PresentacionProducto has no navigation
                    // back to these links. Deleting a presentation still deletes every product
                    // link that uses it.
                    b.HasOne("ERP_Service.Model.PresentacionProducto", "IdPresentacionNavigation")
                        .WithMany()
                        .HasForeignKey("IdPresentacion")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ERP_Service.Model.Producto", "IdProductoNavigation")
                        .WithMany("ProductoPresentacions")
                        .HasForeignKey("IdProducto")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdPresentacionNavigation");

                    b.Navigation("IdProductoNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ReceptorOtrosValore", b =>
                {
                    b.HasOne("ERP_Service.Model.Receptor", "IdReceptorNavigation")
                        .WithMany("ReceptorOtrosValores")
                        .HasForeignKey("IdReceptor")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdReceptorNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.Sucursal", b =>
                {
                    b.HasOne("ERP_Service.Model.Contribuyente", "IdContribuyenteNavigation")
                        .WithMany("Sucursals")
                        .HasForeignKey("IdContribuyente")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdContribuyenteNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.Terminal", b =>
                {
                    // The constraint name is fixed as FK_Terminal instead of the name EF Core
                    // would build. In MySQL, foreign key names must be unique within the database,
                    // so no other constraint can take this name.
                    b.HasOne("ERP_Service.Model.Sucursal", "Sucursal")
                        .WithMany("Terminals")
                        .HasForeignKey("IdContribuyente", "IdSucursal")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_Terminal");

                    b.Navigation("Sucursal");
                });

            modelBuilder.Entity("ERP_Service.Model.Usuario", b =>
                {
                    // Optional, with no delete behaviour given, so EF Core's ClientSetNull
                    // applies. Deleting a Contribuyente sets IdContribuyente to null on the users
                    // already loaded in the context. The database constraint does not cascade, so
                    // users that are not loaded make the delete fail.
                    b.HasOne("ERP_Service.Model.Contribuyente", "IdContribuyenteNavigation")
                        .WithMany("Usuarios")
                        .HasForeignKey("IdContribuyente");

                    b.Navigation("IdContribuyenteNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.UsuarioAcceso", b =>
                {
                    // Deleting a user deletes all of its access rows.
                    b.HasOne("ERP_Service.Model.Usuario", "IdUsuarioNavigation")
                        .WithMany("UsuarioAccesos")
                        .HasForeignKey("IdUsuario")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdUsuarioNavigation");
                });

            // Principal-side navigations. Each name must match a property on the entity class, or
            // model building fails.
            modelBuilder.Entity("ERP_Service.Model.Contribuyente", b =>
                {
                    b.Navigation("ContribuyenteActividadEconomicas");

                    b.Navigation("ContribuyenteAdministracion");

                    b.Navigation("ContribuyenteUsuarios");

                    b.Navigation("FacturasFormato");

                    b.Navigation("Sucursals");

                    b.Navigation("Usuarios");
                });

            modelBuilder.Entity("ERP_Service.Model.FacturaOffline", b =>
                {
                    b.Navigation("DetalleFacturas");
                });

            modelBuilder.Entity("ERP_Service.Model.FacturaProformaOffline", b =>
                {
                    b.Navigation("DetalleFacturaProformas");
                });

            modelBuilder.Entity("ERP_Service.Model.Producto", b =>
                {
                    b.Navigation("ProductoEquivalenciaIdProductoNavigations");

                    b.Navigation("ProductoImpuestos");

                    b.Navigation("ProductoLineaPaqueteIdProductoLineaNavigations");

                    b.Navigation("ProductoLineaPaqueteIdProductoNavigations");

                    b.Navigation("ProductoPrecios");

                    b.Navigation("ProductoPresentacions");
                });

            modelBuilder.Entity("ERP_Service.Model.Receptor", b =>
                {
                    b.Navigation("ReceptorOtrosValores");
                });

            modelBuilder.Entity("ERP_Service.Model.Sucursal", b =>
                {
                    b.Navigation("Terminals");
                });

            modelBuilder.Entity("ERP_Service.Model.Usuario", b =>
                {
                    b.Navigation("ContribuyenteUsuarios");

                    b.Navigation("UsuarioAccesos");
                });
#pragma warning restore 612, 618
        }
    }
}
