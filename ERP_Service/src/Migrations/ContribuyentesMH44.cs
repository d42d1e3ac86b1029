using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ERP_Service.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ERP_Service.Model.AppDbContext))]
    [Migration("20250822013823_Contribuyentes-MH44")]
    public class ContribuyentesMH44 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Barrio changes from int to varchar(50) and becomes nullable, which lets a taxpayer's
            // neighbourhood be kept as free text of up to 50 characters. MySQL converts each
            // existing integer to its decimal text when the column type changes, so 12 becomes
            // "12". The utf8mb4 character set is stated explicitly on the altered column.
            migrationBuilder.AlterColumn<string>(
                name: "Barrio",
                table: "Contribuyente",
                type: "varchar(50)",
                unicode: false,
                maxLength: 50,
                nullable: true,
                oldClrType: typeof(int),
                oldType: "int")
                .Annotation("MySql:CharSet", "utf8mb4");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverting turns Barrio back into a NOT NULL int with a default of 0. This only
            // carries data across when every stored value is null or digit text that fits an int.
            // Text such as "7" converts back to 7, but a neighbourhood written as a name has no
            // integer form. Nulls also have to end up as a value, because the column no longer
            // accepts them.
            migrationBuilder.AlterColumn<int>(
                name: "Barrio",
                table: "Contribuyente",
                type: "int",
                nullable: false,
                defaultValue: 0,
                oldClrType: typeof(string),
                oldType: "varchar(50)",
                oldUnicode: false,
                oldMaxLength: 50,
                oldNullable: true)
                .OldAnnotation("MySql:CharSet", "utf8mb4");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // This records the model as it stands after Up and issues no SQL itself.
            // MaxIdentifierLength 64 is MySQL's identifier limit. EF shortens key, index and
            // constraint names that would be longer.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.16")
                .HasAnnotation("Relational:MaxIdentifierLength", 64);

            // This sets AUTO_INCREMENT as the key value-generation strategy for the whole model.
            // Only keys marked ValueGeneratedOnAdd use it, such as IdFacturaOffline,
            // IdFacturaProformaOffline and IdFechaSincronizacion. Keys declared without it, such
            // as IdContribuyente, IdProducto, IdReceptor, IdUsuario, IdDescuento and IdPrecio,
            // must be set by the caller before insert. A missing value arrives as 0, and a second
            // 0 collides with the first.
            MySqlModelBuilderExtensions.AutoIncrementColumns(modelBuilder);

            modelBuilder.Entity("ERP_Service.Model.ActividadEconomica", b =>
                {
                    // char(6) is fixed length. MySQL pads shorter codes with spaces when storing
                    // them and strips trailing spaces when reading them back.
                    b.Property<string>("IdActividadEconomica")
                        .HasColumnType("char(6)")
                        .IsFixedLength()
                        .HasMaxLength(6)
                        .IsUnicode(false);

                    b.Property<string>("Descripcion")
                        .HasColumnType("varchar(2100)")
                        .HasMaxLength(2100)
                        .IsUnicode(false);

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasColumnType("varchar(200)")
                        .HasMaxLength(200)
                        .IsUnicode(false);

                    b.HasKey("IdActividadEconomica");

                    b.ToTable("ActividadEconomica");
                });

            // ConfiguracionServicio is keyed by IdContribuyente with no relationship to
            // Contribuyente. The table holds one row per taxpayer ID, and that ID is not checked
            // against the Contribuyente table.
            modelBuilder.Entity("ERP_Service.Model.ConfiguracionServicio", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<string>("CodigoAcceso")
                        .IsRequired()
                        .HasColumnType("varchar(80)")
                        .HasMaxLength(80);

                    b.Property<string>("IdSucursal")
                        .HasColumnType("varchar(3)")
                        .HasMaxLength(3);

                    b.Property<string>("IdTerminal")
                        .HasColumnType("varchar(5)")
                        .HasMaxLength(5);

                    b.Property<string>("NombreImpresora")
                        .HasColumnType("longtext");

                    b.Property<string>("PuertoCOM")
                        .HasColumnType("varchar(10)")
                        .HasMaxLength(10);

                    b.Property<string>("UrlservicioPedidos")
                        .HasColumnType("varchar(80)")
                        .HasMaxLength(80);

                    b.Property<bool?>("UsaImpresoraLocal")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("UsaPedidosLocales")
                        .HasColumnType("tinyint(1)");

                    b.HasKey("IdContribuyente");

                    b.ToTable("ConfiguracionServicio");
                });

            modelBuilder.Entity("ERP_Service.Model.Contribuyente", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    // Barrio is now the same varchar(50) text as Receptor.Barrio, whereas
                    // Provincia, Canton and Distrito stay int. Barrio is nullable; the other three
                    // are NOT NULL, so an unset C# int is saved as 0.
                    b.Property<string>("Barrio")
                        .HasColumnType("varchar(50)")
                        .HasMaxLength(50)
                        .IsUnicode(false);

                    // Canton, together with Provincia and Distrito, stays a NOT NULL int after
                    // this change. Only Barrio became text.
                    b.Property<int>("Canton")
                        .HasColumnType("int");

                    b.Property<string>("CodigoPais")
                        .IsRequired()
                        .HasColumnType("varchar(3)")
                        .HasMaxLength(3)
                        .IsUnicode(false);

                    b.Property<string>("CorreoCobro")
                        .HasColumnType("varchar(50)")
                        .HasMaxLength(50)
                        .IsUnicode(false);

                    b.Property<string>("CorreoElectronico")
                        .IsRequired()
                        .HasColumnType("varchar(60)")
                        .HasMaxLength(60)
                        .IsUnicode(false);

                    b.Property<int>("Distrito")
                        .HasColumnType("int");

                    b.Property<bool>("Estado")
                        .HasColumnType("tinyint(1)");

                    b.Property<int?>("FaxCodigoPais")
                        .HasColumnType("int")
                        .HasColumnName("Fax_CodigoPais");

                    b.Property<int?>("FaxNumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("Fax_NumTelefono");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaPago")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<string>("HaciendaContrasena")
                        .IsRequired()
                        .HasColumnType("varchar(150)")
                        .HasMaxLength(150)
                        .IsUnicode(false)
                        .HasColumnName("Hacienda_Contrasena");

                    b.Property<string>("HaciendaUsuario")
                        .IsRequired()
                        .HasColumnType("varchar(150)")
                        .HasMaxLength(150)
                        .IsUnicode(false)
                        .HasColumnName("Hacienda_Usuario");

                    b.Property<string>("IdentificacionNumero")
                        .IsRequired()
                        .HasColumnType("varchar(12)")
                        .HasMaxLength(12)
                        .IsUnicode(false);

                    b.Property<string>("IdentificacionTipo")
                        .IsRequired()
                        .HasColumnType("varchar(2)")
                        .HasMaxLength(2)
                        .IsUnicode(false);

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasColumnType("varchar(80)")
                        .HasMaxLength(80)
                        .IsUnicode(false);

                    b.Property<string>("NombreComercial")
                        .HasColumnType("varchar(80)")
                        .HasMaxLength(80)
                        .IsUnicode(false);

                    b.Property<string>("OtrasSenas")
                        .HasColumnType("varchar(250)")
                        .HasMaxLength(250)
                        .IsUnicode(false);

                    b.Property<string>("OtrasSenasExtranjero")
                        .HasColumnType("varchar(300)")
                        .HasMaxLength(300)
                        .IsUnicode(false);

                    b.Property<int>("Provincia")
                        .HasColumnType("int");

                    b.Property<int?>("TelCodigoPais")
                        .HasColumnType("int")
                        .HasColumnName("Tel_CodigoPais");

                    b.Property<int?>("TelNumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("Tel_NumTelefono");

                    b.HasKey("IdContribuyente");

                    b.ToTable("Contribuyente");
                });

            modelBuilder.Entity("ERP_Service.Model.ContribuyenteActividadEconomica", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<string>("IdActividadEconomica")
                        .HasColumnType("varchar(6)")
                        .HasMaxLength(6)
                        .IsUnicode(false);

                    b.Property<bool>("ActividadPrincipal")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    // The composite key allows each activity once per taxpayer.
                    // IdActividadEconomica here is varchar(6), while ActividadEconomica uses
                    // char(6), and no relationship links the two. An activity code is therefore
                    // not checked against the ActividadEconomica table.
                    b.HasKey("IdContribuyente", "IdActividadEconomica");

                    b.ToTable("ContribuyenteActividadEconomica");
                });

            modelBuilder.Entity("ERP_Service.Model.ContribuyenteAdministracion", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<bool?>("ClienteCreditoCondicionV")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("CodigoDistribuidorJalvofen")
                        .HasColumnType("varchar(10)")
                        .HasMaxLength(10)
                        .IsUnicode(false);

                    b.Property<string>("CodigoPaisJalvofen")
                        .HasColumnType("varchar(3)")
                        .HasMaxLength(3)
                        .IsUnicode(false);

                    b.Property<int?>("ConsecutivoProductos")
                        .HasColumnType("int");

                    b.Property<int?>("ConsecutivoRegimenSimplificado")
                        .HasColumnType("int");

                    b.Property<string>("CorreoReportes1")
                        .HasColumnType("varchar(100)")
                        .HasMaxLength(100)
                        .IsUnicode(false);

                    b.Property<string>("CorreoReportes2")
                        .HasColumnType("varchar(100)")
                        .HasMaxLength(100)
                        .IsUnicode(false);

                    b.Property<string>("CorreoReportes3")
                        .HasColumnType("varchar(100)")
                        .HasMaxLength(100)
                        .IsUnicode(false);

                    b.Property<bool?>("DocumentoUnico")
                        .HasColumnType("tinyint(1)");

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

                    b.Property<bool?>("HabilitaPedidos")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("IdTipoDocumentoPredeterminado")
                        .HasColumnType("varchar(2)")
                        .HasMaxLength(2)
                        .IsUnicode(false);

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
                        .HasColumnType("varchar(8000)")
                        .HasMaxLength(8000)
                        .IsUnicode(false);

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

                    // The administration exchange rate keeps 2 decimals and up to 8 integer
                    // digits, while invoices store TipoCambio as decimal(18, 5). A rate of
                    // 512.34567 written here is kept only to 2 decimals.
                    b.Property<decimal?>("TipoCambio")
                        .HasColumnType("decimal(10, 2)");

                    b.Property<string>("TiqueteCss")
                        .HasColumnType("varchar(200)")
                        .HasMaxLength(200)
                        .IsUnicode(false)
                        .HasColumnName("TiqueteCSS");

                    b.Property<bool?>("UsaProcesosJalvofen")
                        .HasColumnType("tinyint(1)");

                    b.HasKey("IdContribuyente");

                    b.ToTable("ContribuyenteAdministracion");
                });

            modelBuilder.Entity("ERP_Service.Model.ContribuyenteUsuario", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<int>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<bool>("Administrador")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("CodigoAccesoRapido")
                        .HasColumnType("varchar(50)")
                        .HasMaxLength(50)
                        .IsUnicode(false);

                    // The composite key allows a user to be linked to a given taxpayer only once.
                    // A second row with the same pair is rejected.
                    b.HasKey("IdContribuyente", "IdUsuario");

                    b.HasIndex("IdUsuario");

                    b.ToTable("ContribuyenteUsuario");
                });

            modelBuilder.Entity("ERP_Service.Model.Descuento", b =>
                {
                    b.Property<long>("IdDescuento")
                        .HasColumnType("bigint");

                    // Activo is nullable with a store default of true. On insert, null is left out
                    // of the statement and stored as true, and false is sent as given. Null can
                    // only reach this column through a later update.
                    b.Property<bool?>("Activo")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<DateOnly?>("FechaFin")
                        .HasColumnType("date");

                    b.Property<DateOnly>("FechaInicio")
                        .HasColumnType("date");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    // Descuento holds IdContribuyente, IdProducto and IdReceptor as plain columns
                    // with no foreign keys, so these IDs are not checked against their tables.
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<int?>("IdDepartamento")
                        .HasColumnType("int");

                    b.Property<int?>("IdLinea")
                        .HasColumnType("int");

                    b.Property<string>("IdOrigenDescuento")
                        .IsRequired()
                        .HasColumnType("char(2)")
                        .IsFixedLength()
                        .HasMaxLength(2)
                        .IsUnicode(false);

                    b.Property<long?>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<int?>("IdReceptor")
                        .HasColumnType("int");

                    b.Property<string>("IdTipoDescuento")
                        .IsRequired()
                        .HasColumnType("char(2)")
                        .IsFixedLength()
                        .HasMaxLength(2)
                        .IsUnicode(false);

                    b.Property<int>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<int?>("IdUsuarioModifica")
                        .HasColumnType("int");

                    b.Property<string>("Naturaleza")
                        .HasColumnType("varchar(80)")
                        .HasMaxLength(80)
                        .IsUnicode(false);

                    // Discount percentages range up to 999.99 with two decimals.
                    b.Property<decimal>("PorcentajeDescuento")
                        .HasColumnType("decimal(5, 2)");

                    b.HasKey("IdDescuento");

                    b.ToTable("Descuentos");
                });

            modelBuilder.Entity("ERP_Service.Model.DetalleFacturaOffline", b =>
                {
                    b.Property<long>("IdFacturaOffline")
                        .HasColumnType("bigint");

                    // NumeroLinea is the second part of the key. It must be unique within one
                    // invoice, and a repeated number in the same IdFacturaOffline is rejected. As
                    // a smallint it allows at most 32767 lines per invoice.
                    b.Property<short>("NumeroLinea")
                        .HasColumnType("smallint");

                    b.Property<decimal?>("BaseImponible")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("Cajas")
                        .HasColumnType("decimal(18, 2)");

                    // Quantities keep 3 decimals with up to 13 integer digits. A quantity of
                    // 1.2345 is held as 1.235 or 1.234 depending on the server.
                    b.Property<decimal>("Cantidad")
                        .HasColumnType("decimal(16, 3)");

                    b.Property<string>("Codigo")
                        .HasColumnType("varchar(13)")
                        .HasMaxLength(13)
                        .IsUnicode(false);

                    b.Property<string>("CodigoProducto")
                        .HasColumnType("longtext");

                    b.Property<string>("Detalle")
                        .HasColumnType("varchar(200)")
                        .HasMaxLength(200)
                        .IsUnicode(false);

                    // The JSON columns are NOT NULL longtext. A line with nothing to store still
                    // needs a non-null string, because null fails at the database.
                    b.Property<string>("DetalleFacturaCodigoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("FacturaDescuentoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("FormaFarmaceutica")
                        .HasColumnType("varchar(3)")
                        .HasMaxLength(3);

                    b.Property<long?>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<string>("IdTipoIvacobradoFabrica")
                        .HasColumnType("varchar(2)")
                        .HasMaxLength(2)
                        .HasColumnName("IdTipoIVACobradoFabrica");

                    b.Property<string>("IdTipoTransaccion")
                        .HasColumnType("varchar(2)")
                        .HasMaxLength(2);

                    b.Property<decimal?>("ImpuestoAsumidoEmisorFabrica")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<string>("ImpuestoFacturaJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<decimal?>("ImpuestoNeto")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("MontoDescuento")
                        .HasColumnType("decimal(18, 5)");

                    // decimal(18, 5) allows 13 integer digits and 5 decimals, so the largest value
                    // is 9999999999999.99999. Amounts on invoices and detail lines share this
                    // shape.
                    b.Property<decimal>("MontoTotal")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("MontoTotalLinea")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<string>("NaturalezaDescuento")
                        .HasColumnType("varchar(80)")
                        .HasMaxLength(80)
                        .IsUnicode(false);

                    b.Property<string>("NumeroVinoSerie")
                        .HasColumnType("varchar(300)")
                        .HasMaxLength(300)
                        .HasColumnName("NumeroVINoSerie");

                    b.Property<string>("PartidaArancelaria")
                        .HasColumnType("varchar(15)")
                        .HasMaxLength(15)
                        .IsUnicode(false);

                    b.Property<decimal>("PrecioUnitario")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<string>("RegistroMedicamento")
                        .HasColumnType("varchar(100)")
                        .HasMaxLength(100);

                    b.Property<decimal>("SubTotal")
                        .HasColumnType("decimal(18, 5)");

                    // The explicit utf8_general_ci collation makes UnidadMedida compare
                    // case-insensitively, so "Unid" equals "unid". That collation belongs to the
                    // three-byte utf8 set, so characters outside the Basic Multilingual Plane,
                    // such as emoji, cannot be stored in this column.
                    b.Property<string>("UnidadMedida")
                        .IsRequired()
                        .HasColumnType("varchar(15)")
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .UseCollation("utf8_general_ci");

                    b.Property<string>("UnidadMedidaComercial")
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false);

                    b.HasKey("IdFacturaOffline", "NumeroLinea");

                    b.ToTable("DetalleFacturaOffline");
                });

            modelBuilder.Entity("ERP_Service.Model.DetalleFacturaProformaOffline", b =>
                {
                    b.Property<long>("IdFacturaProformaOffline")
                        .HasColumnType("bigint");

                    // Line numbers follow the same rule as on invoice detail: unique per proforma,
                    // and at most 32767 as a smallint.
                    b.Property<short>("NumeroLinea")
                        .HasColumnType("smallint");

                    b.Property<decimal?>("BaseImponible")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("Cajas")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<decimal>("Cantidad")
                        .HasColumnType("decimal(16, 3)");

                    b.Property<string>("Codigo")
                        .HasColumnType("varchar(13)")
                        .HasMaxLength(13)
                        .IsUnicode(false);

                    b.Property<string>("DescuentoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("Detalle")
                        .HasColumnType("varchar(200)")
                        .HasMaxLength(200)
                        .IsUnicode(false);

                    b.Property<string>("DetalleCodigoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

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

                    b.Property<string>("PartidaArancelaria")
                        .HasColumnType("varchar(15)")
                        .HasMaxLength(15)
                        .IsUnicode(false);

                    b.Property<decimal>("PrecioUnitario")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("SubTotal")
                        .HasColumnType("decimal(18, 5)");

                    // This column uses the same utf8_general_ci collation as
                    // DetalleFacturaOffline.UnidadMedida, so both detail tables compare units
                    // alike.
                    b.Property<string>("UnidadMedida")
                        .IsRequired()
                        .HasColumnType("varchar(15)")
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .UseCollation("utf8_general_ci");

                    b.Property<string>("UnidadMedidaComercial")
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false);

                    b.HasKey("IdFacturaProformaOffline", "NumeroLinea");

                    b.ToTable("DetalleFacturaProformaOffline");
                });

            modelBuilder.Entity("ERP_Service.Model.FacturaOffline", b =>
                {
                    b.Property<long>("IdFacturaOffline")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    // The database assigns IdFacturaOffline on insert and EF reads it back into
                    // the entity. Detail lines added through DetalleFacturas in the same
                    // SaveChanges get the new ID as their foreign key.
                    MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn(b.Property<long>("IdFacturaOffline"));

                    b.Property<bool>("Cerrado")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("Clave")
                        .IsRequired()
                        .HasColumnType("varchar(50)")
                        .HasMaxLength(50)
                        .IsUnicode(false);

                    b.Property<string>("CodigoActividad")
                        .HasColumnType("varchar(6)")
                        .HasMaxLength(6)
                        .IsUnicode(false);

                    b.Property<string>("CodigoActividadReceptor")
                        .HasColumnType("varchar(6)")
                        .HasMaxLength(6)
                        .IsUnicode(false);

                    // The property is a nullable bool but the column is NOT NULL. A null value
                    // reaches the database on save and is rejected there, not by EF.
                    b.Property<bool?>("ComprobanteElectronico")
                        .IsRequired()
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("CondicionVenta")
                        .IsRequired()
                        .HasColumnType("varchar(2)")
                        .HasMaxLength(2)
                        .IsUnicode(false);

                    b.Property<string>("CondicionVentaOtros")
                        .HasColumnType("varchar(100)")
                        .HasMaxLength(100)
                        .IsUnicode(false);

                    // E_Barrio and R_Barrio on invoices are still tinyint unsigned, holding 0 to
                    // 255. Contribuyente.Barrio is now text. Copying a taxpayer's neighbourhood
                    // into E_Barrio only works for digit text within that range: "12" fits, while
                    // "300" and any name do not.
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
                        .HasColumnType("varchar(160)")
                        .HasMaxLength(160)
                        .IsUnicode(false)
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
                        .HasColumnType("varchar(12)")
                        .HasMaxLength(12)
                        .IsUnicode(false)
                        .HasColumnName("E_Identificacion_Numero");

                    b.Property<string>("EIdentificacionTipo")
                        .HasColumnType("varchar(2)")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnName("E_Identificacion_Tipo");

                    b.Property<string>("ENombre")
                        .HasColumnType("varchar(100)")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnName("E_Nombre");

                    b.Property<string>("ENombreComercial")
                        .HasColumnType("varchar(80)")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnName("E_NombreComercial");

                    b.Property<int?>("ENumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("E_NumTelefono");

                    b.Property<string>("EOtrasSenas")
                        .HasColumnType("varchar(250)")
                        .HasMaxLength(250)
                        .IsUnicode(false)
                        .HasColumnName("E_OtrasSenas");

                    b.Property<byte?>("EProvincia")
                        .HasColumnType("tinyint unsigned")
                        .HasColumnName("E_Provincia");

                    b.Property<string>("ERegistroFiscal8707")
                        .HasColumnType("varchar(12)")
                        .HasMaxLength(12)
                        .IsUnicode(false)
                        .HasColumnName("E_RegistroFiscal8707");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EmailEnviado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EmailRespuestaEnviado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EnviadoAlAPI")
                        .HasColumnType("tinyint(1)");

                    // Estado is an unsigned byte and accepts 0 to 255.
                    b.Property<byte>("Estado")
                        .HasColumnType("tinyint unsigned");

                    // Like the detail JSON columns, these invoice-level JSON fields and
                    // IdMedioPago reject null, so every FacturaOffline must supply some text for
                    // each of them.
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
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false);

                    // IdContribuyente, IdReceptor and IdUsuario on invoices carry no foreign keys.
                    // Deleting a taxpayer, receiver or user neither blocks on these rows nor
                    // removes them.
                    b.Property<int?>("IdContribuyente")
                        .HasColumnType("int");

                    // IdFacturaProforma is a plain column with no relationship. The database does
                    // not check that the referenced proforma exists.
                    b.Property<long?>("IdFacturaProforma")
                        .HasColumnType("bigint");

                    b.Property<string>("IdMedioPago")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<int?>("IdOrigenDocumento")
                        .HasColumnType("int");

                    b.Property<int?>("IdReceptor")
                        .HasColumnType("int");

                    b.Property<string>("IdTerminal")
                        .HasColumnType("varchar(5)")
                        .HasMaxLength(5)
                        .IsUnicode(false);

                    b.Property<string>("IdTipoDocumento")
                        .HasColumnType("varchar(2)")
                        .HasMaxLength(2)
                        .IsUnicode(false);

                    b.Property<int?>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<string>("MedioPagoFacturaJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("Moneda")
                        .IsRequired()
                        .HasColumnType("varchar(3)")
                        .HasMaxLength(3)
                        .IsUnicode(false);

                    b.Property<string>("NumeroConsecutivo")
                        .IsRequired()
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false);

                    b.Property<string>("OtrasSenasExtranjero")
                        .HasColumnType("varchar(300)")
                        .HasMaxLength(300)
                        .IsUnicode(false);

                    b.Property<string>("OtroTextoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("PlazoCredito")
                        .HasColumnType("varchar(10)")
                        .HasMaxLength(10)
                        .IsUnicode(false);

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
                        .HasColumnType("varchar(160)")
                        .HasMaxLength(160)
                        .IsUnicode(false)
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
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnName("R_IdentificacionExtranjero");

                    b.Property<string>("RIdentificacionNumero")
                        .HasColumnType("varchar(12)")
                        .HasMaxLength(12)
                        .IsUnicode(false)
                        .HasColumnName("R_Identificacion_Numero");

                    b.Property<string>("RIdentificacionTipo")
                        .HasColumnType("varchar(2)")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnName("R_Identificacion_Tipo");

                    b.Property<string>("RNombre")
                        .HasColumnType("varchar(80)")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnName("R_Nombre");

                    b.Property<string>("RNombreComercial")
                        .HasColumnType("varchar(80)")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnName("R_NombreComercial");

                    b.Property<int?>("RNumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("R_NumTelefono");

                    b.Property<string>("ROtrasSenas")
                        .HasColumnType("varchar(250)")
                        .HasMaxLength(250)
                        .IsUnicode(false)
                        .HasColumnName("R_OtrasSenas");

                    b.Property<byte?>("RProvincia")
                        .HasColumnType("tinyint unsigned")
                        .HasColumnName("R_Provincia");

                    b.Property<string>("RcodigoJalvofen")
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnName("RCodigoJalvofen");

                    b.Property<string>("Sucursal")
                        .HasColumnType("varchar(3)")
                        .HasMaxLength(3)
                        .IsUnicode(false);

                    b.Property<bool>("Sustituido")
                        .HasColumnType("tinyint(1)");

                    // Invoice exchange rates keep 5 decimals and up to 13 integer digits.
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

                    // The property TotalIvadevuelto is stored in the column TotalIVADevuelto. Raw
                    // SQL must use the column name.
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

                    b.HasKey("IdFacturaOffline");

                    b.ToTable("FacturaOffline");
                });

            modelBuilder.Entity("ERP_Service.Model.FacturaProformaOffline", b =>
                {
                    // The proforma ID is assigned by AUTO_INCREMENT, the same way as the invoice
                    // ID.
                    b.Property<long>("IdFacturaProformaOffline")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn(b.Property<long>("IdFacturaProformaOffline"));

                    b.Property<string>("CodigoActividad")
                        .HasColumnType("varchar(6)")
                        .HasMaxLength(6)
                        .IsUnicode(false);

                    b.Property<string>("CodigoActividadReceptor")
                        .HasColumnType("varchar(6)")
                        .HasMaxLength(6)
                        .IsUnicode(false);

                    // ComprobanteElectronico is a non-nullable bool with a store default of true.
                    // On insert, a false value is treated as unset and the database writes true. A
                    // new proforma therefore cannot be saved as non-electronic in one step; it
                    // needs an UPDATE after the insert.
                    b.Property<bool>("ComprobanteElectronico")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<string>("CondicionVenta")
                        .IsRequired()
                        .HasColumnType("varchar(2)")
                        .HasMaxLength(2)
                        .IsUnicode(false);

                    b.Property<string>("CondicionVentaOtros")
                        .HasColumnType("varchar(100)")
                        .HasMaxLength(100)
                        .IsUnicode(false);

                    b.Property<string>("ERegistroFiscal8707")
                        .HasColumnType("varchar(12)")
                        .HasMaxLength(12)
                        .IsUnicode(false)
                        .HasColumnName("E_RegistroFiscal8707");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EnviadoAlAPI")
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

                    // IdFactura is likewise unchecked against FacturaOffline, and deleting either
                    // document leaves the other untouched.
                    b.Property<long?>("IdFactura")
                        .HasColumnType("bigint");

                    b.Property<int?>("IdOrigenDocumento")
                        .HasColumnType("int");

                    b.Property<int?>("IdReceptor")
                        .HasColumnType("int");

                    b.Property<string>("IdTerminal")
                        .HasColumnType("varchar(5)")
                        .HasMaxLength(5)
                        .IsUnicode(false);

                    b.Property<string>("IdTipoDocumento")
                        .HasColumnType("varchar(2)")
                        .HasMaxLength(2);

                    b.Property<int>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<string>("MedioPagoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("Moneda")
                        .IsRequired()
                        .HasColumnType("varchar(3)")
                        .HasMaxLength(3)
                        .IsUnicode(false);

                    b.Property<string>("NumeroConsecutivo")
                        .IsRequired()
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false);

                    b.Property<string>("OtroTextoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("OtrosCargoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<bool?>("PedidoAceptado")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("PlazoCredito")
                        .HasColumnType("varchar(10)")
                        .HasMaxLength(10)
                        .IsUnicode(false);

                    // On proformas the receiver columns are named after the properties (Rbarrio,
                    // Rcanton, RidentificacionNumero), not with the R_ prefix used in
                    // FacturaOffline. Only Rnombre is mapped explicitly, to RNombre. Raw SQL
                    // touching both tables has to use each table's own names.
                    b.Property<byte?>("Rbarrio")
                        .HasColumnType("tinyint unsigned");

                    b.Property<byte?>("Rcanton")
                        .HasColumnType("tinyint unsigned");

                    b.Property<int?>("RcodigoPais")
                        .HasColumnType("int");

                    b.Property<string>("RcorreoElectronico")
                        .HasColumnType("varchar(160)")
                        .HasMaxLength(160);

                    b.Property<byte?>("Rdistrito")
                        .HasColumnType("tinyint unsigned");

                    b.Property<string>("ReferenciaJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    // The proforma receiver ID allows 20 characters, but R_Identificacion_Numero
                    // on FacturaOffline allows 12. A proforma ID of 13 to 20 characters does not
                    // fit when copied onto an invoice.
                    b.Property<string>("RidentificacionNumero")
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20);

                    // RidentificacionTipo is longtext here but varchar(2) on FacturaOffline.
                    // Values copied onto an invoice must be at most 2 characters.
                    b.Property<string>("RidentificacionTipo")
                        .HasColumnType("longtext");

                    b.Property<string>("Rnombre")
                        .HasColumnType("varchar(80)")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnName("RNombre");

                    b.Property<string>("RnombreComercial")
                        .HasColumnType("varchar(80)")
                        .HasMaxLength(80);

                    b.Property<int?>("RnumTelefono")
                        .HasColumnType("int");

                    b.Property<string>("RotrasSenas")
                        .HasColumnType("varchar(250)")
                        .HasMaxLength(250);

                    b.Property<byte?>("Rprovincia")
                        .HasColumnType("tinyint unsigned");

                    b.Property<string>("Sucursal")
                        .HasColumnType("varchar(3)")
                        .HasMaxLength(3)
                        .IsUnicode(false);

                    b.Property<decimal?>("TipoCambio")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<string>("TipoDocumentoTemporal")
                        .IsRequired()
                        .HasColumnType("varchar(2)")
                        .HasMaxLength(2)
                        .IsUnicode(false);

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

                    b.Property<decimal?>("TotalMercanciasExentas")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalMercanciasGravadas")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalOtrosCargos")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServExentos")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServExonerado")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServGravados")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("TotalVenta")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("TotalVentaNeta")
                        .HasColumnType("decimal(18, 5)");

                    b.HasKey("IdFacturaProformaOffline");

                    b.ToTable("FacturaProformaOffline");
                });

            modelBuilder.Entity("ERP_Service.Model.FacturasFormato", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<string>("Html")
                        .HasColumnType("longtext")
                        .IsUnicode(false);

                    // longblob holds up to 4 GB per value. The actual size of a logo that can be
                    // written is bounded by the server's packet limit.
                    b.Property<byte[]>("Logo")
                        .HasColumnType("longblob");

                    b.HasKey("IdContribuyente");

                    b.ToTable("FacturasFormato");
                });

            modelBuilder.Entity("ERP_Service.Model.FechaSincronizacion", b =>
                {
                    // The key is AUTO_INCREMENT, and IdContribuyente carries no unique index here.
                    // The database accepts more than one FechaSincronizacion row for the same
                    // taxpayer.
                    b.Property<int>("IdFechaSincronizacion")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn(b.Property<int>("IdFechaSincronizacion"));

                    // These sync marks use datetime(6), which keeps microseconds, while
                    // FechaModifica and FechaRegistro elsewhere are plain datetime with whole
                    // seconds. MySQL rounds fractional seconds when storing into datetime, so
                    // 10:15:30.750 is stored as 10:15:31. A row saved just before a sync mark can
                    // therefore compare as later than the mark.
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

                    b.Property<DateTime>("Productos")
                        .HasColumnType("datetime(6)");

                    b.Property<DateTime>("Usuarios")
                        .HasColumnType("datetime(6)");

                    b.HasKey("IdFechaSincronizacion");

                    b.ToTable("FechaSincronizacion");
                });

            modelBuilder.Entity("ERP_Service.Model.Producto", b =>
                {
                    b.Property<long>("IdProducto")
                        .HasColumnType("bigint");

                    // Activo follows the same pattern as FacturaOffline.ComprobanteElectronico:
                    // bool? in C#, NOT NULL in the table. A product saved with null fails.
                    b.Property<bool?>("Activo")
                        .IsRequired()
                        .HasColumnType("tinyint(1)");

                    // Codigo is required, but no unique index exists in this model. The database
                    // does not refuse two products with the same code.
                    b.Property<string>("Codigo")
                        .IsRequired()
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false);

                    b.Property<string>("CodigoBarras")
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false);

                    b.Property<string>("CodigoCabys")
                        .HasColumnType("varchar(13)")
                        .HasMaxLength(13)
                        .IsUnicode(false);

                    b.Property<string>("CodigoCaja")
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false);

                    b.Property<string>("CodigoEmpaque")
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false);

                    b.Property<string>("CodigoJalvofen")
                        .HasColumnType("varchar(14)")
                        .HasMaxLength(14)
                        .IsUnicode(false);

                    b.Property<decimal?>("CostoReal")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<string>("Detalle")
                        .IsRequired()
                        .HasColumnType("varchar(200)")
                        .HasMaxLength(200)
                        .IsUnicode(false);

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EsExento")
                        .HasColumnType("tinyint(1)");

                    b.Property<decimal?>("Existencia")
                        .HasColumnType("decimal(18, 2)");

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
                        .HasColumnType("varchar(3)")
                        .HasMaxLength(3)
                        .IsUnicode(false);

                    b.Property<int?>("IdProveedor")
                        .HasColumnType("int");

                    b.Property<string>("IdSucursal")
                        .HasColumnType("varchar(3)")
                        .HasMaxLength(3)
                        .IsUnicode(false);

                    b.Property<string>("IdTipoCodigoProducto")
                        .IsRequired()
                        .HasColumnType("varchar(2)")
                        .HasMaxLength(2)
                        .IsUnicode(false);

                    b.Property<int>("IdTipoProducto")
                        .HasColumnType("int");

                    b.Property<bool?>("PermiteExistenciaNegativa")
                        .HasColumnType("tinyint(1)");

                    b.Property<decimal?>("PrecioLista")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<decimal?>("PrecioSugerido")
                        .HasColumnType("decimal(18, 2)");

                    // Product unit prices keep 4 decimals and at most 12 integer digits. Invoice
                    // lines store PrecioUnitario with 5 decimals and 13 integer digits, so a line
                    // price can hold more than the product does.
                    b.Property<decimal>("PrecioUnitario")
                        .HasColumnType("decimal(16, 4)");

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
                        .HasColumnType("varchar(15)")
                        .HasMaxLength(15)
                        .IsUnicode(false);

                    b.Property<string>("UnidadMedidaComercial")
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false);

                    b.Property<decimal?>("UnidadesCaja")
                        .HasColumnType("decimal(18, 2)");

                    b.HasKey("IdProducto");

                    b.ToTable("Producto");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoEquivalencia", b =>
                {
                    b.Property<long>("IdProductoEquivalencias")
                        .HasColumnType("bigint");

                    b.Property<string>("Codigo")
                        .IsRequired()
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false);

                    b.Property<string>("Detalle")
                        .HasColumnType("varchar(50)")
                        .HasMaxLength(50)
                        .IsUnicode(false);

                    b.Property<long?>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<long?>("IdProductoEquivalente")
                        .HasColumnType("bigint");

                    b.HasKey("IdProductoEquivalencias");

                    b.HasIndex("IdProducto");

                    b.ToTable("ProductoEquivalencia");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoImpuesto", b =>
                {
                    b.Property<long>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<string>("IdTipoImpuesto")
                        .HasColumnType("varchar(2)")
                        .HasMaxLength(2)
                        .IsUnicode(false);

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    // FactorIVA has 4 decimals and only one integer digit, so the largest value it
                    // can hold is 9.9999.
                    b.Property<decimal?>("FactorIva")
                        .HasColumnType("decimal(5, 4)")
                        .HasColumnName("FactorIVA");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<string>("IdTarifaImpuesto")
                        .HasColumnType("varchar(2)")
                        .HasMaxLength(2)
                        .IsUnicode(false);

                    b.Property<decimal>("Monto")
                        .HasColumnType("decimal(16, 4)");

                    // Each product holds at most one row per tax type, so a second row for the
                    // same IdTipoImpuesto is rejected.
                    b.HasKey("IdProducto", "IdTipoImpuesto");

                    b.ToTable("ProductoImpuesto");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoPrecio", b =>
                {
                    // IdPrecio is not generated by the database. Each new price row needs its own
                    // ID set before insert.
                    b.Property<int>("IdPrecio")
                        .HasColumnType("int");

                    b.Property<long>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<short>("IdTipoPrecio")
                        .HasColumnType("smallint");

                    // Precio keeps 4 decimals, but PrecioConImpuesto keeps only 2. A tax-inclusive
                    // price of 1130.4567 is stored with two decimals only.
                    b.Property<decimal>("Precio")
                        .HasColumnType("decimal(18, 4)");

                    b.Property<decimal>("PrecioConImpuesto")
                        .HasColumnType("decimal(16, 2)");

                    b.Property<decimal>("UtilidadPorcentaje")
                        .HasColumnType("decimal(18, 4)");

                    b.HasKey("IdPrecio");

                    b.HasIndex("IdProducto");

                    b.ToTable("ProductoPrecio");
                });

            modelBuilder.Entity("ERP_Service.Model.Receptor", b =>
                {
                    b.Property<int>("IdReceptor")
                        .HasColumnType("int");

                    b.Property<bool?>("Activo")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("Barrio")
                        .HasColumnType("varchar(50)")
                        .HasMaxLength(50)
                        .IsUnicode(false);

                    // The receiver's Provincia, Canton and Distrito are nullable ints, unlike on
                    // Contribuyente, where they are NOT NULL.
                    b.Property<int?>("Canton")
                        .HasColumnType("int");

                    b.Property<bool?>("ClienteJalvofen")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("CodigoJalvofen")
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false);

                    b.Property<string>("CorreoElectronico")
                        .HasColumnType("varchar(60)")
                        .HasMaxLength(60)
                        .IsUnicode(false);

                    b.Property<int?>("Distrito")
                        .HasColumnType("int");

                    b.Property<bool>("Estado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("EstadoPv")
                        .HasColumnType("tinyint(1)")
                        .HasColumnName("EstadoPV");

                    // On Receptor the fax and phone country codes are varchar(3), while
                    // Contribuyente stores them as int. Moving a value between the two needs a
                    // conversion.
                    b.Property<string>("FaxCodigoPais")
                        .HasColumnType("varchar(3)")
                        .HasMaxLength(3)
                        .IsUnicode(false)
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
                        .HasColumnType("varchar(3)")
                        .HasMaxLength(3)
                        .IsUnicode(false);

                    b.Property<string>("IdTipoDocumento")
                        .HasColumnType("varchar(2)")
                        .HasMaxLength(2)
                        .IsUnicode(false);

                    b.Property<short?>("IdTipoPrecio")
                        .HasColumnType("smallint");

                    b.Property<int?>("IdTipoPuntoVenta")
                        .HasColumnType("int");

                    b.Property<string>("IdentificacionExtranjero")
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false);

                    b.Property<string>("IdentificacionNumero")
                        .HasColumnType("varchar(12)")
                        .HasMaxLength(12)
                        .IsUnicode(false);

                    b.Property<string>("IdentificacionTipo")
                        .IsRequired()
                        .HasColumnType("varchar(2)")
                        .HasMaxLength(2)
                        .IsUnicode(false);

                    b.Property<string>("Latitud")
                        .HasColumnType("varchar(15)")
                        .HasMaxLength(15)
                        .IsUnicode(false);

                    b.Property<decimal>("LimiteCredito")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<string>("Longitud")
                        .HasColumnType("varchar(15)")
                        .HasMaxLength(15)
                        .IsUnicode(false);

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasColumnType("varchar(80)")
                        .HasMaxLength(80)
                        .IsUnicode(false);

                    b.Property<string>("NombreComercial")
                        .HasColumnType("varchar(80)")
                        .HasMaxLength(80)
                        .IsUnicode(false);

                    b.Property<string>("NombreRuta")
                        .HasColumnType("varchar(80)")
                        .HasMaxLength(80)
                        .IsUnicode(false);

                    b.Property<string>("Observaciones")
                        .HasColumnType("varchar(100)")
                        .HasMaxLength(100)
                        .IsUnicode(false);

                    b.Property<string>("OtrasSenas")
                        .HasColumnType("varchar(160)")
                        .HasMaxLength(160)
                        .IsUnicode(false);

                    b.Property<short?>("PlazoCredito")
                        .HasColumnType("smallint");

                    b.Property<int?>("Provincia")
                        .HasColumnType("int");

                    b.Property<decimal>("SaldoActual")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<string>("TelCodigoPais")
                        .HasColumnType("varchar(3)")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnName("Tel_CodigoPais");

                    b.Property<int?>("TelNumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("Tel_NumTelefono");

                    b.Property<bool?>("TiqueteSimplificado")
                        .HasColumnType("tinyint(1)");

                    b.HasKey("IdReceptor");

                    b.ToTable("Receptor");
                });

            // The entity name ReceptorOtrosValore is mapped to the table ReceptorOtrosValores by
            // ToTable.
            modelBuilder.Entity("ERP_Service.Model.ReceptorOtrosValore", b =>
                {
                    b.Property<int>("IdReceptorOtrosValores")
                        .HasColumnType("int");

                    b.Property<int>("IdReceptor")
                        .HasColumnType("int");

                    b.Property<string>("IdTipoCampo")
                        .IsRequired()
                        .HasColumnType("varchar(2)")
                        .HasMaxLength(2);

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasColumnType("varchar(60)")
                        .HasMaxLength(60)
                        .IsUnicode(false);

                    b.Property<string>("NombreXml")
                        .IsRequired()
                        .HasColumnType("varchar(500)")
                        .HasMaxLength(500)
                        .IsUnicode(false)
                        .HasColumnName("NombreXML");

                    b.Property<bool>("Requerido")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("ValorPredeterminado")
                        .HasColumnType("varchar(500)")
                        .HasMaxLength(500)
                        .IsUnicode(false);

                    b.HasKey("IdReceptorOtrosValores");

                    b.HasIndex("IdReceptor");

                    b.ToTable("ReceptorOtrosValores");
                });

            modelBuilder.Entity("ERP_Service.Model.Sucursal", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    // IdSucursal is char(3), so a value like "1" is stored padded to three
                    // characters and read back as "1". Branch codes longer than 3 characters are
                    // rejected.
                    b.Property<string>("IdSucursal")
                        .HasColumnType("char(3)")
                        .IsFixedLength()
                        .HasMaxLength(3)
                        .IsUnicode(false);

                    b.Property<short?>("CopiasFactura")
                        .HasColumnType("smallint");

                    b.Property<short?>("CopiasRecibos")
                        .HasColumnType("smallint");

                    b.Property<string>("CorreoElectronico")
                        .HasColumnType("varchar(60)")
                        .HasMaxLength(60)
                        .IsUnicode(false);

                    b.Property<bool?>("DescuentoEnTiquetes")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("FacturacionHorizontal")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<bool?>("HabilitaBloqueoPantalla")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaColumnaDescuento")
                        .HasColumnType("tinyint(1)");

                    // HabilitaColumnaSubtotal follows the same rule as Descuento.Activo. A null on
                    // insert becomes true through the column default, while an explicit false is
                    // kept.
                    b.Property<bool?>("HabilitaColumnaSubtotal")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<int?>("IdBarcodeSettings")
                        .HasColumnType("int");

                    b.Property<int?>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<bool?>("IncluyeTotalDolaresTiquete")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("InfoDeSucursalEnTiquetes")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("LecturaCodigoBalanza")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("NaturalezaDescuento")
                        .HasColumnType("varchar(80)")
                        .HasMaxLength(80)
                        .IsUnicode(false);

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasColumnType("varchar(50)")
                        .HasMaxLength(50)
                        .IsUnicode(false);

                    b.Property<string>("NombreClientePedidosL")
                        .HasColumnType("varchar(60)")
                        .HasMaxLength(60);

                    b.Property<string>("OtrasSenas")
                        .HasColumnType("varchar(250)")
                        .HasMaxLength(250)
                        .IsUnicode(false);

                    // decimal(65,30) is MySQL's largest decimal, with 35 integer and 30 fractional
                    // digits. It holds values well beyond what C# decimal can represent.
                    b.Property<decimal?>("TasaInteres")
                        .HasColumnType("decimal(65,30)");

                    b.Property<string>("Telefono")
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false);

                    b.Property<string>("TextoProformas")
                        .HasColumnType("varchar(500)")
                        .HasMaxLength(500);

                    b.Property<short?>("TipoBusquedaProductos")
                        .HasColumnType("smallint");

                    // A branch is identified by the taxpayer and branch code together. The same
                    // code such as "001" can therefore exist under different taxpayers.
                    b.HasKey("IdContribuyente", "IdSucursal");

                    b.ToTable("Sucursal");
                });

            modelBuilder.Entity("ERP_Service.Model.Terminal", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<string>("IdSucursal")
                        .HasColumnType("char(3)")
                        .IsFixedLength()
                        .HasMaxLength(3)
                        .IsUnicode(false);

                    // IdTerminal is char(5), and at most 5 characters fit.
                    b.Property<string>("IdTerminal")
                        .HasColumnType("char(5)")
                        .IsFixedLength()
                        .HasMaxLength(5)
                        .IsUnicode(false);

                    b.Property<int?>("IdOrigenDocumento")
                        .HasColumnType("int");

                    b.Property<short?>("IdTipoPrecio")
                        .HasColumnType("smallint");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasColumnType("varchar(50)")
                        .HasMaxLength(50)
                        .IsUnicode(false);

                    // A terminal is unique only within its taxpayer and branch. Terminal "00001"
                    // may exist in several branches.
                    b.HasKey("IdContribuyente", "IdSucursal", "IdTerminal");

                    b.ToTable("Terminal");
                });

            modelBuilder.Entity("ERP_Service.Model.Usuario", b =>
                {
                    b.Property<int>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<string>("Cedula")
                        .IsRequired()
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false);

                    b.Property<string>("Codigo")
                        .HasColumnType("varchar(25)")
                        .HasMaxLength(25)
                        .IsUnicode(false);

                    b.Property<string>("Contrasena")
                        .IsRequired()
                        .HasColumnType("varchar(200)")
                        .HasMaxLength(200)
                        .IsUnicode(false);

                    b.Property<string>("Correo")
                        .IsRequired()
                        .HasColumnType("varchar(50)")
                        .HasMaxLength(50)
                        .IsUnicode(false);

                    b.Property<bool>("Estado")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("Fbclid")
                        .HasColumnType("varchar(100)")
                        .HasMaxLength(100)
                        .IsUnicode(false)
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
                        .HasColumnType("varchar(80)")
                        .HasMaxLength(80)
                        .IsUnicode(false);

                    b.Property<bool>("Terminos")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime?>("TerminosFecha")
                        .HasColumnType("datetime");

                    b.Property<string>("TerminosIp")
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnName("TerminosIP");

                    b.Property<DateTime?>("UltimoCambioContrasena")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("UltimoLogin")
                        .HasColumnType("datetime");

                    b.HasKey("IdUsuario");

                    // IdContribuyente on Usuario is nullable and indexed, so users without a
                    // taxpayer are allowed.
                    b.HasIndex("IdContribuyente");

                    b.ToTable("Usuario");
                });

            modelBuilder.Entity("ERP_Service.Model.UsuarioAcceso", b =>
                {
                    b.Property<int>("IdAcceso")
                        .HasColumnType("int");

                    // Non-nullable bools that carry a store default of true (Activo, Cierre,
                    // CuentasPorCobrar, CuentasPorPagar, Devolucion, Facturar, Inventario,
                    // PermiteAnularDocumentos) are left out of the INSERT when they hold false. EF
                    // treats false as "not set", so the database default of true is stored. A new
                    // UsuarioAcceso created with Facturar = false reads back as true, and only a
                    // later UPDATE makes it false. Eliminado, Supervisor and RcBorrarLineas have
                    // no default, so false on insert is written as given.
                    b.Property<bool>("Activo")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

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

                    b.Property<string>("CodigoSupervisor")
                        .HasColumnType("varchar(20)")
                        .HasMaxLength(20)
                        .IsUnicode(false);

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

                    b.Property<bool>("Devolucion")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("Facturar")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    // Access rows must name a branch and a terminal, using the same char(3) and
                    // char(5) shapes as Sucursal and Terminal. No foreign key ties them to an
                    // existing terminal.
                    b.Property<string>("IdSucursal")
                        .IsRequired()
                        .HasColumnType("char(3)")
                        .IsFixedLength()
                        .HasMaxLength(3)
                        .IsUnicode(false);

                    b.Property<string>("IdTerminal")
                        .IsRequired()
                        .HasColumnType("char(5)")
                        .IsFixedLength()
                        .HasMaxLength(5)
                        .IsUnicode(false);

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

                    b.Property<bool?>("ListaFacturas")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("ListaPedidosLocales")
                        .HasColumnType("tinyint(1)");

                    b.Property<decimal?>("MaxDescuento")
                        .HasColumnType("decimal(16, 2)");

                    b.Property<bool?>("OpcionesJalvofen")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("Pedidos")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("PermiteAnularDocumentos")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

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

                    b.Property<bool?>("SoloAccesoLocal")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("Supervisor")
                        .HasColumnType("tinyint(1)");

                    b.HasKey("IdAcceso");

                    b.HasIndex("IdUsuario");

                    b.ToTable("UsuarioAcceso");
                });

            modelBuilder.Entity("ERP_Service.Model.ContribuyenteActividadEconomica", b =>
                {
                    // Deleting a Contribuyente cascades to its economic activities, administration
                    // row, user links, invoice format and branches, and from the branches on to
                    // their terminals. Usuario rows are not part of this cascade; see the
                    // relationship on Usuario.
                    b.HasOne("ERP_Service.Model.Contribuyente", "IdContribuyenteNavigation")
                        .WithMany("ContribuyenteActividadEconomicas")
                        .HasForeignKey("IdContribuyente")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdContribuyenteNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ContribuyenteAdministracion", b =>
                {
                    // ContribuyenteAdministracion uses the taxpayer's ID as both its key and its
                    // foreign key. Each taxpayer has at most one such row, and it is removed
                    // together with the taxpayer.
                    b.HasOne("ERP_Service.Model.Contribuyente", "IdContribuyenteNavigation")
                        .WithOne("ContribuyenteAdministracion")
                        .HasForeignKey("ERP_Service.Model.ContribuyenteAdministracion", "IdContribuyente")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdContribuyenteNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ContribuyenteUsuario", b =>
                {
                    // This is the join between taxpayers and users, and deleting either side
                    // removes the link. Lookups by IdContribuyente use the leading column of the
                    // primary key. For that reason only IdUsuario has its own index.
                    b.HasOne("ERP_Service.Model.Contribuyente", "IdContribuyenteNavigation")
                        .WithMany("ContribuyenteUsuarios")
                        .HasForeignKey("IdContribuyente")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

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
                    // Detail lines cannot exist without their invoice, and deleting a
                    // FacturaOffline deletes its lines.
                    b.HasOne("ERP_Service.Model.FacturaOffline", "IdFacturaOfflineNavigation")
                        .WithMany("DetalleFacturas")
                        .HasForeignKey("IdFacturaOffline")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdFacturaOfflineNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.DetalleFacturaProformaOffline", b =>
                {
                    // Deleting a proforma deletes its detail lines as well.
                    b.HasOne("ERP_Service.Model.FacturaProformaOffline", "IdFacturaProformaOfflineNavigation")
                        .WithMany("DetalleFacturaProformas")
                        .HasForeignKey("IdFacturaProformaOffline")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdFacturaProformaOfflineNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.FacturasFormato", b =>
                {
                    // FacturasFormato is one-to-one with Contribuyente through the shared key
                    // IdContribuyente, and it cascades on delete.
                    b.HasOne("ERP_Service.Model.Contribuyente", "IdContribuyenteNavigation")
                        .WithOne("FacturasFormato")
                        .HasForeignKey("ERP_Service.Model.FacturasFormato", "IdContribuyente")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdContribuyenteNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoEquivalencia", b =>
                {
                    // IdProducto is optional, so an equivalence row may exist without a product.
                    // Deleting a product removes only the rows whose IdProducto matches it.
                    // IdProductoEquivalente has no relationship in this model: it is not checked
                    // against Producto and not touched when that product is deleted.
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

            modelBuilder.Entity("ERP_Service.Model.ProductoPrecio", b =>
                {
                    // Prices belong to a required product and are deleted with it. IdProducto is
                    // indexed for per-product price lookups.
                    b.HasOne("ERP_Service.Model.Producto", "IdProductoNavigation")
                        .WithMany("ProductoPrecios")
                        .HasForeignKey("IdProducto")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdProductoNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ReceptorOtrosValore", b =>
                {
                    // Extra-value definitions belong to one receiver and go away when that
                    // receiver is deleted.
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
                    // A terminal belongs to a branch through the pair (IdContribuyente,
                    // IdSucursal). That pair must match an existing Sucursal, and deleting the
                    // branch deletes its terminals. The constraint keeps the fixed name
                    // FK_Terminal rather than EF's conventional name. Any later change that drops
                    // or alters this key has to refer to FK_Terminal.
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
                    // This relationship is optional and has no OnDelete, so it uses EF's
                    // ClientSetNull. The database does not null or delete dependents itself.
                    // Deleting a Contribuyente that a Usuario row still points to is refused by
                    // the foreign key. EF clears IdContribuyente only on Usuario entities it is
                    // tracking at SaveChanges.
                    b.HasOne("ERP_Service.Model.Contribuyente", "IdContribuyenteNavigation")
                        .WithMany("Usuarios")
                        .HasForeignKey("IdContribuyente");

                    b.Navigation("IdContribuyenteNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.UsuarioAcceso", b =>
                {
                    // Access rows are deleted with their Usuario. IdUsuario is indexed, and more
                    // than one access row per user is allowed, since the key is IdAcceso alone.
                    b.HasOne("ERP_Service.Model.Usuario", "IdUsuarioNavigation")
                        .WithMany("UsuarioAccesos")
                        .HasForeignKey("IdUsuario")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdUsuarioNavigation");
                });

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

                    b.Navigation("ProductoPrecios");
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
