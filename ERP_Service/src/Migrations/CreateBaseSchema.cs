/*
 * Creates the base schema that the later migrations alter: every table of the model snapshot,
 * less ContribuyenteActividadEconomica (made by 20250521052138_UpdateSyncDate) and less the columns
 * the later migrations add; Contribuyente.Barrio stands as the int that Contribuyentes-MH44 alters.
 */
using System;
using ERP_Service.Model;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ERP_Service.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250521000000_CreateBaseSchema")]
    public partial class CreateBaseSchema : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Sets utf8mb4 as the database's default character set, so any table or column created
            // without its own charset still stores four-byte UTF-8. Each table and nearly every
            // text column below also carries the annotation explicitly. MySQL commits each DDL
            // statement on its own, so if a later step of Up fails, the tables already created
            // stay behind. Running Up again then stops at the first plain CREATE TABLE for a table
            // that already exists. That leftover state has to be cleared by hand before a retry.
            migrationBuilder.AlterDatabase()
                .Annotation("MySql:CharSet", "utf8mb4");

            // ActividadEconomica is keyed by a fixed six-character code that the caller supplies;
            // the database does not generate it. Nombre is required, while Descripcion and
            // FechaModifica may be null. Descripcion allows up to 2100 characters. Columns
            // elsewhere that hold six-character activity codes, such as CodigoActividad in the
            // invoice tables and Receptor, are plain varchar(6) with no foreign key to this table.
            // Rows here can therefore be replaced or removed without any constraint check from
            // those tables.
            migrationBuilder.CreateTable(
                name: "ActividadEconomica",
                columns: table => new
                {
                    IdActividadEconomica = table.Column<string>(type: "char(6)", unicode: false, fixedLength: true, maxLength: 6, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Descripcion = table.Column<string>(type: "varchar(2100)", unicode: false, maxLength: 2100, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    FechaModifica = table.Column<DateTime>(type: "datetime", nullable: true),
                    Nombre = table.Column<string>(type: "varchar(200)", unicode: false, maxLength: 200, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    // Because the key is the code itself, inserting a code that already exists
                    // fails with a duplicate-key error instead of adding a second row. Changing an
                    // existing activity means updating the row found by this value.
                    table.PrimaryKey("PK_ActividadEconomica", x => x.IdActividadEconomica);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // ConfiguracionServicio holds one row per IdContribuyente. That column is both its key
            // and an ordinary int: it has no foreign key to Contribuyente and no auto-increment.
            // The caller supplies the value, and a row can exist for a number that has no
            // Contribuyente. Among the text columns only CodigoAccesso is required. Every flag,
            // port and baud-rate column is nullable, so code that reads them must decide what null
            // means. NombreImpresora is longtext, while its sibling text columns carry limits from
            // 3 to 80 characters.
            migrationBuilder.CreateTable(
                name: "ConfiguracionServicio",
                columns: table => new
                {
                    IdContribuyente = table.Column<int>(type: "int", nullable: false),
                    AutoDetectarPuertoBalanza = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    BaudRateBalanza = table.Column<int>(type: "int", nullable: true),
                    CodigoAcceso = table.Column<string>(type: "varchar(80)", maxLength: 80, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdSucursal = table.Column<string>(type: "varchar(3)", maxLength: 3, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdTerminal = table.Column<string>(type: "varchar(5)", maxLength: 5, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    NombreImpresora = table.Column<string>(type: "longtext", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PuertoCOM = table.Column<string>(type: "varchar(10)", maxLength: 10, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    TipoImpresion = table.Column<int>(type: "int", nullable: true),
                    UrlservicioPedidos = table.Column<string>(type: "varchar(80)", maxLength: 80, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    UsaImpresoraLocal = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    UsaPedidosLocales = table.Column<bool>(type: "tinyint(1)", nullable: true)
                },
                constraints: table =>
                {
                    // The primary key is the only constraint on this table. A second row for the
                    // same IdContribuyente is rejected as a duplicate, so saving settings for an
                    // existing number has to be an update, not an insert.
                    table.PrimaryKey("PK_ConfiguracionServicio", x => x.IdContribuyente);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Contribuyente is the root of the foreign keys in this schema:
            // ContribuyenteAdministracion, FacturasFormato, Sucursal, Usuario and
            // ContribuyenteUsuario all point at IdContribuyente, which is why it is created before
            // them. Its key has no auto-increment, so every insert supplies the number. Provincia,
            // Canton and Distrito are required ints. Phone and fax are each split into a nullable
            // int country code and a nullable int number. An int holds at most 2147483647, so an
            // eleven-digit number does not fit in Tel_NumTelefono. FechaPago and FechaRegistro are
            // required.
            migrationBuilder.CreateTable(
                name: "Contribuyente",
                columns: table => new
                {
                    IdContribuyente = table.Column<int>(type: "int", nullable: false),
                    Barrio = table.Column<int>(type: "int", nullable: false),
                    Canton = table.Column<int>(type: "int", nullable: false),
                    CodigoPais = table.Column<string>(type: "varchar(3)", unicode: false, maxLength: 3, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CorreoCobro = table.Column<string>(type: "varchar(50)", unicode: false, maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CorreoElectronico = table.Column<string>(type: "varchar(60)", unicode: false, maxLength: 60, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Distrito = table.Column<int>(type: "int", nullable: false),
                    Estado = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    Fax_CodigoPais = table.Column<int>(type: "int", nullable: true),
                    Fax_NumTelefono = table.Column<int>(type: "int", nullable: true),
                    FechaModifica = table.Column<DateTime>(type: "datetime", nullable: true),
                    FechaPago = table.Column<DateTime>(type: "datetime", nullable: false),
                    FechaRegistro = table.Column<DateTime>(type: "datetime", nullable: false),
                    Hacienda_Contrasena = table.Column<string>(type: "varchar(150)", unicode: false, maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Hacienda_Usuario = table.Column<string>(type: "varchar(150)", unicode: false, maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdentificacionNumero = table.Column<string>(type: "varchar(12)", unicode: false, maxLength: 12, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdentificacionTipo = table.Column<string>(type: "varchar(2)", unicode: false, maxLength: 2, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Nombre = table.Column<string>(type: "varchar(80)", unicode: false, maxLength: 80, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    NombreComercial = table.Column<string>(type: "varchar(80)", unicode: false, maxLength: 80, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    OtrasSenas = table.Column<string>(type: "varchar(250)", unicode: false, maxLength: 250, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    OtrasSenasExtranjero = table.Column<string>(type: "varchar(300)", unicode: false, maxLength: 300, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Provincia = table.Column<int>(type: "int", nullable: false),
                    Tel_CodigoPais = table.Column<int>(type: "int", nullable: true),
                    Tel_NumTelefono = table.Column<int>(type: "int", nullable: true)
                },
                constraints: table =>
                {
                    // Only the key is declared here. IdentificacionNumero has no unique index, so
                    // two rows may hold the same identification number, and a lookup by it scans
                    // the table.
                    table.PrimaryKey("PK_Contribuyente", x => x.IdContribuyente);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Descuentos keys each row by a caller-supplied bigint. IdProducto, IdReceptor,
            // IdDepartamento and IdLinea are nullable and none has a foreign key, so the database
            // does not check that the rows they name exist. PorcentajeDescuento is decimal(5,2)
            // and holds at most 999.99; a value of 12.345 is rounded to 12.35 when stored.
            // FechaInicio is required and FechaFin optional, both plain date columns mapped from
            // DateOnly. Activo becomes 1 only when an insert omits it; an explicit null stays
            // null.
            migrationBuilder.CreateTable(
                name: "Descuentos",
                columns: table => new
                {
                    IdDescuento = table.Column<long>(type: "bigint", nullable: false),
                    Activo = table.Column<bool>(type: "tinyint(1)", nullable: true, defaultValue: true),
                    Eliminado = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    FechaFin = table.Column<DateOnly>(type: "date", nullable: true),
                    FechaInicio = table.Column<DateOnly>(type: "date", nullable: false),
                    FechaModifica = table.Column<DateTime>(type: "datetime", nullable: true),
                    FechaRegistro = table.Column<DateTime>(type: "datetime", nullable: false),
                    IdContribuyente = table.Column<int>(type: "int", nullable: false),
                    IdDepartamento = table.Column<int>(type: "int", nullable: true),
                    IdLinea = table.Column<int>(type: "int", nullable: true),
                    IdOrigenDescuento = table.Column<string>(type: "char(2)", unicode: false, fixedLength: true, maxLength: 2, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdProducto = table.Column<long>(type: "bigint", nullable: true),
                    IdReceptor = table.Column<int>(type: "int", nullable: true),
                    IdTipoDescuento = table.Column<string>(type: "char(2)", unicode: false, fixedLength: true, maxLength: 2, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdUsuario = table.Column<int>(type: "int", nullable: false),
                    IdUsuarioModifica = table.Column<int>(type: "int", nullable: true),
                    Naturaleza = table.Column<string>(type: "varchar(80)", unicode: false, maxLength: 80, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PorcentajeDescuento = table.Column<decimal>(type: "decimal(5,2)", nullable: false)
                },
                constraints: table =>
                {
                    // The discount key is not generated. An insert with an IdDescuento already in
                    // the table fails as a duplicate rather than overwriting the existing row, so
                    // updates have to be issued as updates.
                    table.PrimaryKey("PK_Descuentos", x => x.IdDescuento);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // FacturaOffline is the parent of DetalleFacturaOffline. Its IdFacturaOffline is
            // AUTO_INCREMENT: the database assigns it, EF reads it back after the insert, and the
            // detail rows need that value for their own key. The E_ and R_ column groups each
            // repeat a full identification, address and contact set stored on the row itself, not
            // referenced. The JSON columns are required longtext, so each needs at least an empty
            // string. Money columns are decimal(18,5), with 13 integer and 5 fractional digits:
            // 1234.567891 is stored as 1234.56789.
            migrationBuilder.CreateTable(
                name: "FacturaOffline",
                columns: table => new
                {
                    IdFacturaOffline = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Cerrado = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    Clave = table.Column<string>(type: "varchar(50)", unicode: false, maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CodigoActividad = table.Column<string>(type: "varchar(6)", unicode: false, maxLength: 6, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CodigoActividadReceptor = table.Column<string>(type: "varchar(6)", unicode: false, maxLength: 6, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ComprobanteElectronico = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    CondicionVenta = table.Column<string>(type: "varchar(2)", unicode: false, maxLength: 2, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CondicionVentaOtros = table.Column<string>(type: "varchar(100)", unicode: false, maxLength: 100, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    E_Barrio = table.Column<byte>(type: "tinyint unsigned", nullable: true),
                    E_Canton = table.Column<byte>(type: "tinyint unsigned", nullable: true),
                    E_CodigoPais = table.Column<int>(type: "int", nullable: true),
                    E_CorreoElectronico = table.Column<string>(type: "varchar(160)", unicode: false, maxLength: 160, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    E_Distrito = table.Column<byte>(type: "tinyint unsigned", nullable: true),
                    E_Fax_CodigoPais = table.Column<int>(type: "int", nullable: true),
                    E_Fax_NumTelefono = table.Column<int>(type: "int", nullable: true),
                    E_Identificacion_Numero = table.Column<string>(type: "varchar(12)", unicode: false, maxLength: 12, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    E_Identificacion_Tipo = table.Column<string>(type: "varchar(2)", unicode: false, maxLength: 2, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    E_Nombre = table.Column<string>(type: "varchar(100)", unicode: false, maxLength: 100, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    E_NombreComercial = table.Column<string>(type: "varchar(80)", unicode: false, maxLength: 80, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    E_NumTelefono = table.Column<int>(type: "int", nullable: true),
                    E_OtrasSenas = table.Column<string>(type: "varchar(250)", unicode: false, maxLength: 250, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    E_Provincia = table.Column<byte>(type: "tinyint unsigned", nullable: true),
                    E_RegistroFiscal8707 = table.Column<string>(type: "varchar(12)", unicode: false, maxLength: 12, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Eliminado = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    EmailEnviado = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    EmailRespuestaEnviado = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    EnviadoAlAPI = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    Estado = table.Column<byte>(type: "tinyint unsigned", nullable: false),
                    FacturaOtrosCargoJSON = table.Column<string>(type: "longtext", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    FacturaReferenciaJSON = table.Column<string>(type: "longtext", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    FechaEmision = table.Column<DateTime>(type: "datetime", nullable: true),
                    FechaRegistro = table.Column<DateTime>(type: "datetime", nullable: false),
                    HaciendaEstado = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdContribuyente = table.Column<int>(type: "int", nullable: true),
                    IdFacturaOriginalParaAnular = table.Column<long>(type: "bigint", nullable: true),
                    IdFacturaProforma = table.Column<long>(type: "bigint", nullable: true),
                    IdMedioPago = table.Column<string>(type: "longtext", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdOrigenDocumento = table.Column<int>(type: "int", nullable: true),
                    IdReceptor = table.Column<int>(type: "int", nullable: true),
                    IdTerminal = table.Column<string>(type: "varchar(5)", unicode: false, maxLength: 5, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdTipoDocumento = table.Column<string>(type: "varchar(2)", unicode: false, maxLength: 2, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdUsuario = table.Column<int>(type: "int", nullable: true),
                    MedioPagoFacturaJSON = table.Column<string>(type: "longtext", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Moneda = table.Column<string>(type: "varchar(3)", unicode: false, maxLength: 3, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    NumeroConsecutivo = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    OtrasSenasExtranjero = table.Column<string>(type: "varchar(300)", unicode: false, maxLength: 300, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    OtroTextoJSON = table.Column<string>(type: "longtext", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PlazoCredito = table.Column<string>(type: "varchar(10)", unicode: false, maxLength: 10, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    R_Barrio = table.Column<byte>(type: "tinyint unsigned", nullable: true),
                    R_Canton = table.Column<byte>(type: "tinyint unsigned", nullable: true),
                    R_CodigoPais = table.Column<int>(type: "int", nullable: true),
                    R_CorreoElectronico = table.Column<string>(type: "varchar(160)", unicode: false, maxLength: 160, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    R_Distrito = table.Column<byte>(type: "tinyint unsigned", nullable: true),
                    R_Fax_CodigoPais = table.Column<int>(type: "int", nullable: true),
                    R_Fax_NumTelefono = table.Column<int>(type: "int", nullable: true),
                    R_IdentificacionExtranjero = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    R_Identificacion_Numero = table.Column<string>(type: "varchar(12)", unicode: false, maxLength: 12, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    R_Identificacion_Tipo = table.Column<string>(type: "varchar(2)", unicode: false, maxLength: 2, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    R_Nombre = table.Column<string>(type: "varchar(80)", unicode: false, maxLength: 80, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    R_NombreComercial = table.Column<string>(type: "varchar(80)", unicode: false, maxLength: 80, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    R_NumTelefono = table.Column<int>(type: "int", nullable: true),
                    R_OtrasSenas = table.Column<string>(type: "varchar(250)", unicode: false, maxLength: 250, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    R_Provincia = table.Column<byte>(type: "tinyint unsigned", nullable: true),
                    RCodigoJalvofen = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Sucursal = table.Column<string>(type: "varchar(3)", unicode: false, maxLength: 3, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Sustituido = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    TipoCambio = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalComprobante = table.Column<decimal>(type: "decimal(18,5)", nullable: false),
                    TotalDescuentos = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalExento = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalExonerado = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalGravado = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalImpuesto = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalIVADevuelto = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalMercExonerada = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalMercNoSujeta = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalMercanciasExentas = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalMercanciasGravadas = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalNoSujeto = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalOtrosCargos = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalServExentos = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalServExonerado = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalServGravados = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalServNoSujeto = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalVenta = table.Column<decimal>(type: "decimal(18,5)", nullable: false),
                    TotalVentaNeta = table.Column<decimal>(type: "decimal(18,5)", nullable: false),
                    UltimoError = table.Column<string>(type: "varchar(10000)", unicode: false, maxLength: 10000, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    // IdFacturaOffline alone is the key. Clave and NumeroConsecutivo are required
                    // but not unique, so two rows with the same Clave are accepted. The E_ and R_
                    // Provincia, Canton, Distrito and Barrio columns are tinyint unsigned (0 to
                    // 255), while Contribuyente stores the same parts as int; copying a value
                    // above 255 into them is rejected in strict SQL mode. IdFacturaProforma and
                    // IdFacturaOriginalParaAnular are plain bigints without foreign keys.
                    // UltimoError holds up to 10000 characters.
                    table.PrimaryKey("PK_FacturaOffline", x => x.IdFacturaOffline);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // FacturaProformaOffline parallels FacturaOffline, with its own AUTO_INCREMENT key and
            // its own detail table. Its receiver columns use an R prefix without an underscore
            // (Rbarrio, RNombre), so the two tables cannot be matched column for column by name.
            // IdFactura is a nullable bigint with no foreign key to FacturaOffline.
            // ComprobanteElectronico defaults to 1 when omitted, whereas the FacturaOffline column
            // of that name has no default. RidentificacionTipo is longtext, although
            // R_Identificacion_Tipo in FacturaOffline is varchar(2). TipoDocumentoTemporal and
            // IdUsuario are required.
            migrationBuilder.CreateTable(
                name: "FacturaProformaOffline",
                columns: table => new
                {
                    IdFacturaProformaOffline = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    CodigoActividad = table.Column<string>(type: "varchar(6)", unicode: false, maxLength: 6, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CodigoActividadReceptor = table.Column<string>(type: "varchar(6)", unicode: false, maxLength: 6, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ComprobanteElectronico = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: true),
                    CondicionVenta = table.Column<string>(type: "varchar(2)", unicode: false, maxLength: 2, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CondicionVentaOtros = table.Column<string>(type: "varchar(100)", unicode: false, maxLength: 100, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    E_RegistroFiscal8707 = table.Column<string>(type: "varchar(12)", unicode: false, maxLength: 12, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Eliminado = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    EnviadoAlAPI = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    EsAgropecuario = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    EsConsignacion = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    EsPedido = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    FechaFacturada = table.Column<DateTime>(type: "datetime", nullable: true),
                    FechaModifica = table.Column<DateTime>(type: "datetime", nullable: true),
                    FechaRegistro = table.Column<DateTime>(type: "datetime", nullable: false),
                    IdContribuyente = table.Column<int>(type: "int", nullable: true),
                    IdFactura = table.Column<long>(type: "bigint", nullable: true),
                    IdOrigenDocumento = table.Column<int>(type: "int", nullable: true),
                    IdReceptor = table.Column<int>(type: "int", nullable: true),
                    IdTerminal = table.Column<string>(type: "varchar(5)", unicode: false, maxLength: 5, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdTipoDocumento = table.Column<string>(type: "varchar(2)", maxLength: 2, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdUsuario = table.Column<int>(type: "int", nullable: false),
                    MedioPagoJSON = table.Column<string>(type: "longtext", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Moneda = table.Column<string>(type: "varchar(3)", unicode: false, maxLength: 3, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    NotaCxc = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    NumeroConsecutivo = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    OtroTextoJSON = table.Column<string>(type: "longtext", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    OtrosCargoJSON = table.Column<string>(type: "longtext", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PedidoAceptado = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    PlazoCredito = table.Column<string>(type: "varchar(10)", unicode: false, maxLength: 10, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Rbarrio = table.Column<byte>(type: "tinyint unsigned", nullable: true),
                    Rcanton = table.Column<byte>(type: "tinyint unsigned", nullable: true),
                    RcodigoPais = table.Column<int>(type: "int", nullable: true),
                    RcorreoElectronico = table.Column<string>(type: "varchar(160)", maxLength: 160, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Rdistrito = table.Column<byte>(type: "tinyint unsigned", nullable: true),
                    ReferenciaJSON = table.Column<string>(type: "longtext", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RidentificacionNumero = table.Column<string>(type: "varchar(20)", maxLength: 20, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RidentificacionTipo = table.Column<string>(type: "longtext", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RNombre = table.Column<string>(type: "varchar(80)", unicode: false, maxLength: 80, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RnombreComercial = table.Column<string>(type: "varchar(80)", maxLength: 80, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RnumTelefono = table.Column<int>(type: "int", nullable: true),
                    RotrasSenas = table.Column<string>(type: "varchar(250)", maxLength: 250, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Rprovincia = table.Column<byte>(type: "tinyint unsigned", nullable: true),
                    Sucursal = table.Column<string>(type: "varchar(3)", unicode: false, maxLength: 3, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    TipoCambio = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TipoDocumentoTemporal = table.Column<string>(type: "varchar(2)", unicode: false, maxLength: 2, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    TotalComprobante = table.Column<decimal>(type: "decimal(18,5)", nullable: false),
                    TotalDescuentos = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalExento = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalExonerado = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalGravado = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalImpuesto = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalIVADevuelto = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalMercExonerada = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalMercNoSujeta = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalMercanciasExentas = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalMercanciasGravadas = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalNoSujeto = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalOtrosCargos = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalServExentos = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalServExonerado = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalServGravados = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalServNoSujeto = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    TotalVenta = table.Column<decimal>(type: "decimal(18,5)", nullable: false),
                    TotalVentaNeta = table.Column<decimal>(type: "decimal(18,5)", nullable: false)
                },
                constraints: table =>
                {
                    // Key only. NumeroConsecutivo is required but not unique here either. There is
                    // no index on IdFactura, so finding the quote that names a given invoice scans
                    // this table.
                    table.PrimaryKey("PK_FacturaProformaOffline", x => x.IdFacturaProformaOffline);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // FechaSincronizacion has one datetime(6) column per data set name (Clientes,
            // Productos, Usuarios and the rest). These keep microseconds, whereas the plain
            // datetime columns elsewhere round to whole seconds; a value with 0.6 s of fraction
            // becomes the next second there. Comparisons between the two kinds can differ by that
            // rounded fraction. All nine timestamps are required, so a new row must set every one.
            // IdContribuyente has no unique index or foreign key.
            migrationBuilder.CreateTable(
                name: "FechaSincronizacion",
                columns: table => new
                {
                    IdFechaSincronizacion = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ActividadesEconomicas = table.Column<DateTime>(type: "datetime(6)", nullable: false),
                    Clientes = table.Column<DateTime>(type: "datetime(6)", nullable: false),
                    Contribuyentes = table.Column<DateTime>(type: "datetime(6)", nullable: false),
                    Descuentos = table.Column<DateTime>(type: "datetime(6)", nullable: false),
                    IdContribuyente = table.Column<int>(type: "int", nullable: false),
                    OrigenDocumentos = table.Column<DateTime>(type: "datetime(6)", nullable: false),
                    PresentacionesProducto = table.Column<DateTime>(type: "datetime(6)", nullable: false),
                    Productos = table.Column<DateTime>(type: "datetime(6)", nullable: false),
                    TipoPrecios = table.Column<DateTime>(type: "datetime(6)", nullable: false),
                    Usuarios = table.Column<DateTime>(type: "datetime(6)", nullable: false)
                },
                constraints: table =>
                {
                    // The key is AUTO_INCREMENT, so rows are told apart by the generated number,
                    // not by IdContribuyente. The database allows several rows for one
                    // Contribuyente, and a reader looking for one row per Contribuyente has to
                    // choose among them.
                    table.PrimaryKey("PK_FechaSincronizacion", x => x.IdFechaSincronizacion);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // OrigenDocumento has a caller-supplied int key, a required Eliminado flag and a
            // nullable Nombre. The IdOrigenDocumento columns in FacturaOffline,
            // FacturaProformaOffline and Terminal are nullable ints with no foreign key to this
            // table. Deleting a row here is therefore never blocked, and it leaves those values
            // unchanged. IdContribuyente has no foreign key either.
            migrationBuilder.CreateTable(
                name: "OrigenDocumento",
                columns: table => new
                {
                    IdOrigenDocumento = table.Column<int>(type: "int", nullable: false),
                    Eliminado = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    FechaModifica = table.Column<DateTime>(type: "datetime", nullable: true),
                    FechaRegistro = table.Column<DateTime>(type: "datetime", nullable: true),
                    IdContribuyente = table.Column<int>(type: "int", nullable: false),
                    Nombre = table.Column<string>(type: "varchar(100)", unicode: false, maxLength: 100, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    // IdOrigenDocumento alone is the key. Two Contribuyente rows cannot each have
                    // an origin with the same number, because IdContribuyente takes no part in
                    // uniqueness.
                    table.PrimaryKey("PK_OrigenDocumento", x => x.IdOrigenDocumento);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // PresentacionProducto is the principal of ProductoPresentacion, so it is created
            // before that table. Deleting a row here cascades and removes every
            // ProductoPresentacion row that uses it. Nombre and IdSucursal are required.
            // IdSucursal is varchar(3), while Sucursal's own key column is char(3), and no foreign
            // key links the two.
            migrationBuilder.CreateTable(
                name: "PresentacionProducto",
                columns: table => new
                {
                    IdPresentacion = table.Column<int>(type: "int", nullable: false),
                    Activo = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    Codigo = table.Column<string>(type: "varchar(10)", unicode: false, maxLength: 10, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Descripcion = table.Column<string>(type: "varchar(100)", unicode: false, maxLength: 100, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdContribuyente = table.Column<int>(type: "int", nullable: false),
                    IdSucursal = table.Column<string>(type: "varchar(3)", unicode: false, maxLength: 3, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Nombre = table.Column<string>(type: "varchar(50)", unicode: false, maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    // As with OrigenDocumento, the key is IdPresentacion alone. The same number
                    // cannot be reused under another IdContribuyente or IdSucursal.
                    table.PrimaryKey("PK_PresentacionProducto", x => x.IdPresentacion);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Producto is the principal of five tables (ProductoEquivalencia, ProductoImpuesto,
            // ProductoLineaPaquete, ProductoPrecio and ProductoPresentacion), so it must exist
            // before them. Codigo and Detalle are required; none of the code columns is unique.
            // PrecioUnitario is decimal(16,4), while PrecioLista, PrecioSugerido, CostoReal and
            // Existencia are decimal(18,2). A price of 10.12345 is kept as 10.1235 in
            // PrecioUnitario but becomes 10.12 in PrecioLista. Unlike most FechaModifica columns
            // here, this one is required.
            migrationBuilder.CreateTable(
                name: "Producto",
                columns: table => new
                {
                    IdProducto = table.Column<long>(type: "bigint", nullable: false),
                    Activo = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    Codigo = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CodigoBarras = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CodigoCabys = table.Column<string>(type: "varchar(13)", unicode: false, maxLength: 13, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CodigoCaja = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CodigoEmpaque = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CodigoJalvofen = table.Column<string>(type: "varchar(14)", unicode: false, maxLength: 14, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CostoReal = table.Column<decimal>(type: "decimal(18,2)", nullable: true),
                    Detalle = table.Column<string>(type: "varchar(200)", unicode: false, maxLength: 200, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    DetalleSurtidos = table.Column<string>(type: "longtext", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Eliminado = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    EsExento = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    EsPaquete = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    Existencia = table.Column<decimal>(type: "decimal(18,2)", nullable: true),
                    FechaModifica = table.Column<DateTime>(type: "datetime", nullable: false),
                    FechaRegistro = table.Column<DateTime>(type: "datetime", nullable: false),
                    FormaFarmaceutica = table.Column<string>(type: "varchar(3)", unicode: false, maxLength: 3, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdContribuyente = table.Column<int>(type: "int", nullable: false),
                    IdDepartamento = table.Column<int>(type: "int", nullable: true),
                    IdLinea = table.Column<int>(type: "int", nullable: true),
                    IdLocalizacion = table.Column<int>(type: "int", nullable: true),
                    IdMoneda = table.Column<string>(type: "varchar(3)", unicode: false, maxLength: 3, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdProveedor = table.Column<int>(type: "int", nullable: true),
                    IdSucursal = table.Column<string>(type: "varchar(3)", unicode: false, maxLength: 3, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdTipoCodigoProducto = table.Column<string>(type: "varchar(2)", unicode: false, maxLength: 2, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdTipoIVACobradoFabrica = table.Column<string>(type: "varchar(2)", unicode: false, maxLength: 2, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdTipoProducto = table.Column<int>(type: "int", nullable: false),
                    IdTipoTransaccion = table.Column<string>(type: "varchar(2)", unicode: false, maxLength: 2, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    NumeroVINoSerie = table.Column<string>(type: "varchar(300)", unicode: false, maxLength: 300, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PermiteExistenciaNegativa = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    PrecioLista = table.Column<decimal>(type: "decimal(18,2)", nullable: true),
                    PrecioSugerido = table.Column<decimal>(type: "decimal(18,2)", nullable: true),
                    PrecioUnitario = table.Column<decimal>(type: "decimal(16,4)", nullable: false),
                    RegistroMedicamento = table.Column<string>(type: "varchar(100)", unicode: false, maxLength: 100, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    StockMaximo = table.Column<decimal>(type: "decimal(18,2)", nullable: true),
                    StockMinimo = table.Column<decimal>(type: "decimal(18,2)", nullable: true),
                    UltimaCompra = table.Column<DateTime>(type: "datetime", nullable: true),
                    UltimaVenta = table.Column<DateTime>(type: "datetime", nullable: true),
                    UnidadMedida = table.Column<string>(type: "varchar(15)", unicode: false, maxLength: 15, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    UnidadMedidaComercial = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    UnidadesCaja = table.Column<decimal>(type: "decimal(18,2)", nullable: true)
                },
                constraints: table =>
                {
                    // The key is IdProducto alone, supplied by the caller. IdContribuyente and
                    // IdSucursal are plain columns, so product numbers share one range across all
                    // Contribuyente rows.
                    table.PrimaryKey("PK_Producto", x => x.IdProducto);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Receptor has a caller-supplied int key and is the principal of ReceptorOtrosValores.
            // Its address and phone types differ from Contribuyente's: Barrio is varchar(50),
            // Provincia, Canton and Distrito are nullable ints, and Tel_CodigoPais and
            // Fax_CodigoPais are varchar(3). Moving values between the two tables therefore needs
            // conversion. LimiteCredito and SaldoActual are required decimal(18,2). Latitud and
            // Longitud are varchar(15), so sorting on them is textual. IdTipoPrecio matches
            // TipoPrecio's smallint key but has no foreign key.
            migrationBuilder.CreateTable(
                name: "Receptor",
                columns: table => new
                {
                    IdReceptor = table.Column<int>(type: "int", nullable: false),
                    Activo = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    Barrio = table.Column<string>(type: "varchar(50)", unicode: false, maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Canton = table.Column<int>(type: "int", nullable: true),
                    ClienteJalvofen = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    CodigoActividad = table.Column<string>(type: "varchar(6)", unicode: false, maxLength: 6, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CodigoJalvofen = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CorreoElectronico = table.Column<string>(type: "varchar(60)", unicode: false, maxLength: 60, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Distrito = table.Column<int>(type: "int", nullable: true),
                    EsPatentado = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    Estado = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    EstadoPV = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    Fax_CodigoPais = table.Column<string>(type: "varchar(3)", unicode: false, maxLength: 3, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Fax_NumTelefono = table.Column<int>(type: "int", nullable: true),
                    FechaModifica = table.Column<DateTime>(type: "datetime", nullable: true),
                    FechaRegistro = table.Column<DateTime>(type: "datetime", nullable: false),
                    IdContribuyente = table.Column<int>(type: "int", nullable: false),
                    IdJalvofenRuta = table.Column<int>(type: "int", nullable: true),
                    IdJalvofenVendedor = table.Column<int>(type: "int", nullable: true),
                    IdJalvofenZonaVenta = table.Column<int>(type: "int", nullable: true),
                    IdSucursal = table.Column<string>(type: "varchar(3)", unicode: false, maxLength: 3, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdTipoDocumento = table.Column<string>(type: "varchar(2)", unicode: false, maxLength: 2, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdTipoPrecio = table.Column<short>(type: "smallint", nullable: true),
                    IdTipoPuntoVenta = table.Column<int>(type: "int", nullable: true),
                    IdentificacionExtranjero = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdentificacionNumero = table.Column<string>(type: "varchar(12)", unicode: false, maxLength: 12, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdentificacionTipo = table.Column<string>(type: "varchar(2)", unicode: false, maxLength: 2, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Latitud = table.Column<string>(type: "varchar(15)", unicode: false, maxLength: 15, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    LimiteCredito = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    Longitud = table.Column<string>(type: "varchar(15)", unicode: false, maxLength: 15, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Nombre = table.Column<string>(type: "varchar(80)", unicode: false, maxLength: 80, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    NombreComercial = table.Column<string>(type: "varchar(80)", unicode: false, maxLength: 80, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    NombreRuta = table.Column<string>(type: "varchar(80)", unicode: false, maxLength: 80, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Observaciones = table.Column<string>(type: "varchar(100)", unicode: false, maxLength: 100, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    OtrasSenas = table.Column<string>(type: "varchar(160)", unicode: false, maxLength: 160, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PlazoCredito = table.Column<short>(type: "smallint", nullable: true),
                    Provincia = table.Column<int>(type: "int", nullable: true),
                    SaldoActual = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                    Tel_CodigoPais = table.Column<string>(type: "varchar(3)", unicode: false, maxLength: 3, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Tel_NumTelefono = table.Column<int>(type: "int", nullable: true),
                    TiqueteSimplificado = table.Column<bool>(type: "tinyint(1)", nullable: true)
                },
                constraints: table =>
                {
                    // Only IdReceptor is unique. IdentificacionNumero and IdentificacionExtranjero
                    // have no index, so duplicate identifications are accepted and a search by
                    // either column scans the table.
                    table.PrimaryKey("PK_Receptor", x => x.IdReceptor);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // TipoPrecio uses a caller-supplied smallint key, range -32768 to 32767.
            // ProductoPrecio, Receptor and Terminal store IdTipoPrecio as smallint too but declare
            // no foreign key, so a price type can be deleted while those rows still carry its
            // number. Prioridad is a nullable smallint. MySQL sorts nulls first in ascending
            // order, so rows without a priority come before all others.
            migrationBuilder.CreateTable(
                name: "TipoPrecio",
                columns: table => new
                {
                    IdTipoPrecio = table.Column<short>(type: "smallint", nullable: false),
                    Activo = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    FechaModifica = table.Column<DateTime>(type: "datetime", nullable: true),
                    FechaRegistro = table.Column<DateTime>(type: "datetime", nullable: true),
                    IdContribuyente = table.Column<int>(type: "int", nullable: true),
                    IdSucursal = table.Column<string>(type: "varchar(3)", unicode: false, maxLength: 3, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Nombre = table.Column<string>(type: "varchar(30)", unicode: false, maxLength: 30, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Prioridad = table.Column<short>(type: "smallint", nullable: true)
                },
                constraints: table =>
                {
                    // The key is IdTipoPrecio alone and IdContribuyente is nullable. Numbers are
                    // therefore unique across all Contribuyente rows, and a row may have no
                    // IdContribuyente at all.
                    table.PrimaryKey("PK_TipoPrecio", x => x.IdTipoPrecio);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // ContribuyenteAdministracion shares its key with Contribuyente: IdContribuyente is
            // both primary key and foreign key, allowing at most one row per Contribuyente. It is
            // created after Contribuyente so the foreign key resolves. Seven flags are required
            // with no default: the four EnviarReporte flags, Inv_ActualizaPrecioVenta,
            // PublicidadEnCorreos and RegimenSimplificado; an insert must give each a value. The
            // remaining flags are nullable. TipoCambio is decimal(10,2), so 512.34567 is stored as
            // 512.35, whereas the invoice tables keep five decimals.
            migrationBuilder.CreateTable(
                name: "ContribuyenteAdministracion",
                columns: table => new
                {
                    IdContribuyente = table.Column<int>(type: "int", nullable: false),
                    ClienteCreditoCondicionV = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    CodigoDistribuidorJalvofen = table.Column<string>(type: "varchar(10)", unicode: false, maxLength: 10, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CodigoPaisJalvofen = table.Column<string>(type: "varchar(3)", unicode: false, maxLength: 3, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ConsecutivoProductos = table.Column<int>(type: "int", nullable: true),
                    ConsecutivoRegimenSimplificado = table.Column<int>(type: "int", nullable: true),
                    CorreoReportes1 = table.Column<string>(type: "varchar(100)", unicode: false, maxLength: 100, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CorreoReportes2 = table.Column<string>(type: "varchar(100)", unicode: false, maxLength: 100, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CorreoReportes3 = table.Column<string>(type: "varchar(100)", unicode: false, maxLength: 100, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    DocumentoUnico = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    EnviarReporteAceptados = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    EnviarReporteCompras = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    EnviarReporteEmitidos = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    EnviarReporteVentas = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    FechaModifica = table.Column<DateTime>(type: "datetime", nullable: true),
                    FechaRegistro = table.Column<DateTime>(type: "datetime", nullable: false),
                    HabilitaConsignaciones = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    HabilitaDescuentos = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    HabilitaPedidos = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    IdTipoDocumentoPredeterminado = table.Column<string>(type: "varchar(2)", unicode: false, maxLength: 2, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IngresoPorCajas = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    Inv_ActualizaPrecioVenta = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    Inv_TipoActualizacion = table.Column<short>(type: "smallint", nullable: true),
                    PermiteEditarPrecios = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    PublicidadContenido = table.Column<string>(type: "varchar(8000)", unicode: false, maxLength: 8000, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PublicidadEnCorreos = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    ReceptorOtrosValores = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    RegimenSimplificado = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    SeleccionaSiEsElectronico = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    SepararPorSucursal = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    Suscripciones = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    TipoCambio = table.Column<decimal>(type: "decimal(10,2)", nullable: true),
                    TiqueteCSS = table.Column<string>(type: "varchar(200)", unicode: false, maxLength: 200, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    UsaPrecioListaEnInclusion = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    UsaProcesosJalvofen = table.Column<bool>(type: "tinyint(1)", nullable: true)
                },
                constraints: table =>
                {
                    // Because IdContribuyente is the key, a second administration row for the same
                    // Contribuyente is a duplicate-key error.
                    table.PrimaryKey("PK_ContribuyenteAdministracion", x => x.IdContribuyente);
                    // Inserting a row for a number not present in Contribuyente fails. Deleting a
                    // Contribuyente deletes its administration row in the same statement.
                    table.ForeignKey(
                        name: "FK_ContribuyenteAdministracion_Contribuyente_IdContribuyente",
                        column: x => x.IdContribuyente,
                        principalTable: "Contribuyente",
                        principalColumn: "IdContribuyente",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // FacturasFormato follows the same one-row-per-Contribuyente pattern, keyed and linked
            // by IdContribuyente. Html is longtext and Logo is longblob; both are nullable and can
            // each hold up to 4 GB. Loading the whole entity pulls the full Logo bytes unless the
            // query selects specific columns.
            migrationBuilder.CreateTable(
                name: "FacturasFormato",
                columns: table => new
                {
                    IdContribuyente = table.Column<int>(type: "int", nullable: false),
                    FechaModifica = table.Column<DateTime>(type: "datetime", nullable: true),
                    FechaRegistro = table.Column<DateTime>(type: "datetime", nullable: false),
                    Html = table.Column<string>(type: "longtext", unicode: false, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Logo = table.Column<byte[]>(type: "longblob", nullable: true)
                },
                constraints: table =>
                {
                    // The key is shared with Contribuyente again, so there is at most one format
                    // row per Contribuyente.
                    table.PrimaryKey("PK_FacturasFormato", x => x.IdContribuyente);
                    // Deleting the Contribuyente removes its format row, including the Logo bytes,
                    // in the same statement.
                    table.ForeignKey(
                        name: "FK_FacturasFormato_Contribuyente_IdContribuyente",
                        column: x => x.IdContribuyente,
                        principalTable: "Contribuyente",
                        principalColumn: "IdContribuyente",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Sucursal is keyed by the pair IdContribuyente and IdSucursal, so the same
            // three-character code can exist once under each Contribuyente. IdSucursal is
            // fixed-length char(3). ConfiguracionServicio, PresentacionProducto, Producto,
            // Receptor and TipoPrecio store their IdSucursal as varchar(3) with no foreign key to
            // this table. TasaInteres is decimal(65,30), the widest MySQL allows: 35 integer and
            // 30 fractional digits. Besides the key, only Nombre is required.
            // HabilitaColumnaSubtotal becomes 1 when an insert omits it.
            migrationBuilder.CreateTable(
                name: "Sucursal",
                columns: table => new
                {
                    IdContribuyente = table.Column<int>(type: "int", nullable: false),
                    IdSucursal = table.Column<string>(type: "char(3)", unicode: false, fixedLength: true, maxLength: 3, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CopiasFactura = table.Column<short>(type: "smallint", nullable: true),
                    CopiasRecibos = table.Column<short>(type: "smallint", nullable: true),
                    CorreoElectronico = table.Column<string>(type: "varchar(60)", unicode: false, maxLength: 60, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    DesactivaCuentasPorCobrar = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    DescuentoEnTiquetes = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    FacturacionHorizontal = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    FechaModifica = table.Column<DateTime>(type: "datetime", nullable: true),
                    FechaRegistro = table.Column<DateTime>(type: "datetime", nullable: true),
                    HabilitaBloqueoPantalla = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    HabilitaColumnaDescuento = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    HabilitaColumnaSubtotal = table.Column<bool>(type: "tinyint(1)", nullable: true, defaultValue: true),
                    IdBarcodeSettings = table.Column<int>(type: "int", nullable: true),
                    IdUsuario = table.Column<int>(type: "int", nullable: true),
                    IncluyeTotalDolaresTiquete = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    InfoDeSucursalEnTiquetes = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    LecturaCodigoBalanza = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    NaturalezaDescuento = table.Column<string>(type: "varchar(80)", unicode: false, maxLength: 80, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Nombre = table.Column<string>(type: "varchar(50)", unicode: false, maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    NombreClientePedidosL = table.Column<string>(type: "varchar(60)", maxLength: 60, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    OtrasSenas = table.Column<string>(type: "varchar(250)", unicode: false, maxLength: 250, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    TasaInteres = table.Column<decimal>(type: "decimal(65,30)", nullable: true),
                    Telefono = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    TextoProformas = table.Column<string>(type: "varchar(500)", maxLength: 500, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    TipoBusquedaProductos = table.Column<short>(type: "smallint", nullable: true)
                },
                constraints: table =>
                {
                    // The composite key puts IdContribuyente first, so it also serves as the index
                    // MySQL needs for that foreign key. It is also the target of Terminal's
                    // two-column foreign key.
                    table.PrimaryKey("PK_Sucursal", x => new { x.IdContribuyente, x.IdSucursal });
                    // Deleting a Contribuyente removes its Sucursal rows. Through Terminal's own
                    // cascade, it also removes every Terminal row under them.
                    table.ForeignKey(
                        name: "FK_Sucursal_Contribuyente_IdContribuyente",
                        column: x => x.IdContribuyente,
                        principalTable: "Contribuyente",
                        principalColumn: "IdContribuyente",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Usuario has a caller-supplied key and a nullable IdContribuyente, so a user can
            // exist without any Contribuyente. ContribuyenteUsuario, keyed by both ids, can link
            // one user to many Contribuyente rows. Cedula, Contrasena, Correo and Nombre are
            // required and none is unique, so two users with the same Correo are accepted. The
            // five Is and Terminos flags and ImpresionTexto are required. The table is created
            // after Contribuyente and before the two tables that point at it.
            migrationBuilder.CreateTable(
                name: "Usuario",
                columns: table => new
                {
                    IdUsuario = table.Column<int>(type: "int", nullable: false),
                    IdContribuyente = table.Column<int>(type: "int", nullable: true),
                    Cedula = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Codigo = table.Column<string>(type: "varchar(25)", unicode: false, maxLength: 25, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Contrasena = table.Column<string>(type: "varchar(200)", unicode: false, maxLength: 200, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Correo = table.Column<string>(type: "varchar(50)", unicode: false, maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Estado = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    fbclid = table.Column<string>(type: "varchar(100)", unicode: false, maxLength: 100, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    FechaModifica = table.Column<DateTime>(type: "datetime", nullable: true),
                    FechaRegistro = table.Column<DateTime>(type: "datetime", nullable: false),
                    IdReferido = table.Column<int>(type: "int", nullable: true),
                    ImpresionTexto = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    IsAdministrador = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    IsContador = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    IsContribuyente = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    IsEmpleado = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    Nombre = table.Column<string>(type: "varchar(80)", unicode: false, maxLength: 80, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Terminos = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    TerminosFecha = table.Column<DateTime>(type: "datetime", nullable: true),
                    TerminosIP = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    UltimoCambioContrasena = table.Column<DateTime>(type: "datetime", nullable: true),
                    UltimoLogin = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    // Key only. A lookup by Correo or Cedula has no index to use and scans the
                    // table.
                    table.PrimaryKey("PK_Usuario", x => x.IdUsuario);
                    // No onDelete is given, so the key uses no action, which MySQL enforces like
                    // RESTRICT. Deleting a Contribuyente that any Usuario row still names fails as
                    // a whole, including the cascades other child tables would have run. Rows with
                    // a null IdContribuyente are not checked.
                    table.ForeignKey(
                        name: "FK_Usuario_Contribuyente_IdContribuyente",
                        column: x => x.IdContribuyente,
                        principalTable: "Contribuyente",
                        principalColumn: "IdContribuyente");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // DetalleFacturaOffline holds lines keyed by IdFacturaOffline plus a smallint
            // NumeroLinea. Line numbers can reach 32767, and two lines of one parent cannot share
            // a number. Cantidad is decimal(16,3) while the amounts are decimal(18,5). IdProducto
            // is nullable with no foreign key, so a line keeps its data when the product is
            // deleted. UnidadMedida sets collation utf8_general_ci instead of the utf8mb4
            // annotation. It follows that collation's comparison and sorting rules and stores only
            // characters that fit in three bytes.
            migrationBuilder.CreateTable(
                name: "DetalleFacturaOffline",
                columns: table => new
                {
                    IdFacturaOffline = table.Column<long>(type: "bigint", nullable: false),
                    NumeroLinea = table.Column<short>(type: "smallint", nullable: false),
                    BaseImponible = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    Cajas = table.Column<decimal>(type: "decimal(18,2)", nullable: true),
                    Cantidad = table.Column<decimal>(type: "decimal(16,3)", nullable: false),
                    CantidadPresentaciones = table.Column<decimal>(type: "decimal(16,3)", nullable: true),
                    Codigo = table.Column<string>(type: "varchar(13)", unicode: false, maxLength: 13, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CodigoProducto = table.Column<string>(type: "longtext", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Detalle = table.Column<string>(type: "varchar(200)", unicode: false, maxLength: 200, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    DetalleFacturaCodigoJSON = table.Column<string>(type: "longtext", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    DetalleSurtidos = table.Column<string>(type: "longtext", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    FacturaDescuentoJSON = table.Column<string>(type: "longtext", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    FormaFarmaceutica = table.Column<string>(type: "varchar(3)", maxLength: 3, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdPresentacion = table.Column<int>(type: "int", nullable: true),
                    IdProducto = table.Column<long>(type: "bigint", nullable: true),
                    IdTipoIVACobradoFabrica = table.Column<string>(type: "varchar(2)", maxLength: 2, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdTipoTransaccion = table.Column<string>(type: "varchar(2)", maxLength: 2, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ImpuestoAsumidoEmisorFabrica = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    ImpuestoFacturaJSON = table.Column<string>(type: "longtext", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ImpuestoNeto = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    MontoDescuento = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    MontoTotal = table.Column<decimal>(type: "decimal(18,5)", nullable: false),
                    MontoTotalLinea = table.Column<decimal>(type: "decimal(18,5)", nullable: false),
                    NaturalezaDescuento = table.Column<string>(type: "varchar(80)", unicode: false, maxLength: 80, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    NombrePresentacion = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    NumeroVINoSerie = table.Column<string>(type: "varchar(300)", maxLength: 300, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PartidaArancelaria = table.Column<string>(type: "varchar(15)", unicode: false, maxLength: 15, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PrecioUnitario = table.Column<decimal>(type: "decimal(18,5)", nullable: false),
                    RegistroMedicamento = table.Column<string>(type: "varchar(100)", maxLength: 100, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    SubTotal = table.Column<decimal>(type: "decimal(18,5)", nullable: false),
                    UnidadMedida = table.Column<string>(type: "varchar(15)", unicode: false, maxLength: 15, nullable: false, collation: "utf8_general_ci"),
                    UnidadMedidaComercial = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    UnidadesPorPresentacion = table.Column<decimal>(type: "decimal(16,3)", nullable: true)
                },
                constraints: table =>
                {
                    // The key starts with IdFacturaOffline, so it doubles as the index MySQL needs
                    // for the foreign key below; no separate index is created.
                    table.PrimaryKey("PK_DetalleFacturaOffline", x => new { x.IdFacturaOffline, x.NumeroLinea });
                    // A line whose IdFacturaOffline has no parent row is rejected. The parent must
                    // be saved first so its generated id can go into the lines. Deleting the
                    // parent deletes all its lines.
                    table.ForeignKey(
                        name: "FK_DetalleFacturaOffline_FacturaOffline_IdFacturaOffline",
                        column: x => x.IdFacturaOffline,
                        principalTable: "FacturaOffline",
                        principalColumn: "IdFacturaOffline",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // DetalleFacturaProformaOffline mirrors DetalleFacturaOffline with fewer columns. Its
            // JSON columns drop the Factura prefix: DescuentoJSON, DetalleCodigoJSON and
            // ImpuestoJSON. IdProducto is required here, so every line needs a product number,
            // though there is still no foreign key to Producto. UnidadMedida has the same
            // utf8_general_ci collation as in the other detail table.
            migrationBuilder.CreateTable(
                name: "DetalleFacturaProformaOffline",
                columns: table => new
                {
                    IdFacturaProformaOffline = table.Column<long>(type: "bigint", nullable: false),
                    NumeroLinea = table.Column<short>(type: "smallint", nullable: false),
                    BaseImponible = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    Cajas = table.Column<decimal>(type: "decimal(18,2)", nullable: true),
                    Cantidad = table.Column<decimal>(type: "decimal(16,3)", nullable: false),
                    CantidadPresentaciones = table.Column<decimal>(type: "decimal(16,3)", nullable: true),
                    Codigo = table.Column<string>(type: "varchar(13)", unicode: false, maxLength: 13, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    DescuentoJSON = table.Column<string>(type: "longtext", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Detalle = table.Column<string>(type: "varchar(200)", unicode: false, maxLength: 200, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    DetalleCodigoJSON = table.Column<string>(type: "longtext", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    DetalleSurtidos = table.Column<string>(type: "longtext", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdPresentacion = table.Column<int>(type: "int", nullable: true),
                    IdProducto = table.Column<long>(type: "bigint", nullable: false),
                    ImpuestoJSON = table.Column<string>(type: "longtext", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ImpuestoNeto = table.Column<decimal>(type: "decimal(18,5)", nullable: true),
                    MontoTotal = table.Column<decimal>(type: "decimal(18,5)", nullable: false),
                    MontoTotalLinea = table.Column<decimal>(type: "decimal(18,5)", nullable: false),
                    NombrePresentacion = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PartidaArancelaria = table.Column<string>(type: "varchar(15)", unicode: false, maxLength: 15, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PrecioUnitario = table.Column<decimal>(type: "decimal(18,5)", nullable: false),
                    SubTotal = table.Column<decimal>(type: "decimal(18,5)", nullable: false),
                    UnidadMedida = table.Column<string>(type: "varchar(15)", unicode: false, maxLength: 15, nullable: false, collation: "utf8_general_ci"),
                    UnidadMedidaComercial = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    UnidadesPorPresentacion = table.Column<decimal>(type: "decimal(16,3)", nullable: true)
                },
                constraints: table =>
                {
                    // This follows the same composite pattern: one NumeroLinea per parent, with
                    // the leading IdFacturaProformaOffline serving the foreign key's index.
                    table.PrimaryKey("PK_DetalleFacturaProformaOffline", x => new { x.IdFacturaProformaOffline, x.NumeroLinea });
                    // The constraint name is exactly 64 characters, MySQL's identifier limit, and
                    // ends in a tilde. Any step that drops or renames this key must use the string
                    // exactly as written here.
                    table.ForeignKey(
                        name: "FK_DetalleFacturaProformaOffline_FacturaProformaOffline_IdFactu~",
                        column: x => x.IdFacturaProformaOffline,
                        principalTable: "FacturaProformaOffline",
                        principalColumn: "IdFacturaProformaOffline",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // ProductoEquivalencia keys rows by a caller-supplied IdProductoEquivalencias.
            // IdProducto is a nullable foreign key with cascade; a row with a null IdProducto is
            // tied to no product and survives every product delete. IdProductoEquivalente has no
            // foreign key and can keep the number of a product that no longer exists. Codigo is
            // required.
            migrationBuilder.CreateTable(
                name: "ProductoEquivalencia",
                columns: table => new
                {
                    IdProductoEquivalencias = table.Column<long>(type: "bigint", nullable: false),
                    IdProducto = table.Column<long>(type: "bigint", nullable: true),
                    Codigo = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Detalle = table.Column<string>(type: "varchar(50)", unicode: false, maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdProductoEquivalente = table.Column<long>(type: "bigint", nullable: true)
                },
                constraints: table =>
                {
                    // Key only. IdProducto is not part of the key, so its index is created
                    // separately below.
                    table.PrimaryKey("PK_ProductoEquivalencia", x => x.IdProductoEquivalencias);
                    // Deleting a product removes the rows whose IdProducto names it. Rows that
                    // name it only in IdProductoEquivalente are left in place.
                    table.ForeignKey(
                        name: "FK_ProductoEquivalencia_Producto_IdProducto",
                        column: x => x.IdProducto,
                        principalTable: "Producto",
                        principalColumn: "IdProducto",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // ProductoImpuesto keys each row by IdProducto and IdTipoImpuesto, allowing one row
            // per tax type per product. FactorIVA is decimal(5,4), at most 9.9999, so 0.5 is
            // stored as 0.5000 and 0.12345 as 0.1235. Monto is a required decimal(16,4), and
            // Eliminado is a required flag.
            migrationBuilder.CreateTable(
                name: "ProductoImpuesto",
                columns: table => new
                {
                    IdProducto = table.Column<long>(type: "bigint", nullable: false),
                    IdTipoImpuesto = table.Column<string>(type: "varchar(2)", unicode: false, maxLength: 2, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Eliminado = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    FactorIVA = table.Column<decimal>(type: "decimal(5,4)", nullable: true),
                    FechaModifica = table.Column<DateTime>(type: "datetime", nullable: true),
                    FechaRegistro = table.Column<DateTime>(type: "datetime", nullable: false),
                    IdTarifaImpuesto = table.Column<string>(type: "varchar(2)", unicode: false, maxLength: 2, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Monto = table.Column<decimal>(type: "decimal(16,4)", nullable: false)
                },
                constraints: table =>
                {
                    // The composite key leads with IdProducto, which covers the foreign key's
                    // index. A second row for the same product and tax type fails as a duplicate.
                    table.PrimaryKey("PK_ProductoImpuesto", x => new { x.IdProducto, x.IdTipoImpuesto });
                    // A product's tax rows are deleted together with the product.
                    table.ForeignKey(
                        name: "FK_ProductoImpuesto_Producto_IdProducto",
                        column: x => x.IdProducto,
                        principalTable: "Producto",
                        principalColumn: "IdProducto",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // ProductoLineaPaquete links two Producto rows, the one in IdProducto and the one in
            // IdProductoLinea. It has an AUTO_INCREMENT key and no unique constraint on the pair,
            // so the same pair can appear twice. Cantidad is decimal(18,3) and
            // PrecioUnitarioConImpuestos is decimal(18,4). FactorIva uses decimal(5,4) like
            // FactorIVA in ProductoImpuesto. Both foreign keys target Producto, which must exist
            // first.
            migrationBuilder.CreateTable(
                name: "ProductoLineaPaquete",
                columns: table => new
                {
                    IdProductoLineaPaquete = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    IdProducto = table.Column<long>(type: "bigint", nullable: false),
                    IdProductoLinea = table.Column<long>(type: "bigint", nullable: false),
                    Cantidad = table.Column<decimal>(type: "decimal(18,3)", nullable: false),
                    CodigoCabys = table.Column<string>(type: "varchar(13)", unicode: false, maxLength: 13, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    FactorIva = table.Column<decimal>(type: "decimal(5,4)", nullable: true),
                    IdTarifaImpuesto = table.Column<string>(type: "varchar(2)", unicode: false, maxLength: 2, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PrecioUnitarioConImpuestos = table.Column<decimal>(type: "decimal(18,4)", nullable: false),
                    UnidadMedida = table.Column<string>(type: "varchar(15)", unicode: false, maxLength: 15, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    // Only the generated number identifies a row, since no other combination of
                    // columns is unique.
                    table.PrimaryKey("PK_ProductoLineaPaquete", x => x.IdProductoLineaPaquete);
                    // Deleting the product named in IdProducto deletes every row here that names
                    // it there.
                    table.ForeignKey(
                        name: "FK_ProductoLineaPaquete_Producto_IdProducto",
                        column: x => x.IdProducto,
                        principalTable: "Producto",
                        principalColumn: "IdProducto",
                        onDelete: ReferentialAction.Cascade);
                    // A product that appears as IdProductoLinea in any row cannot be deleted while
                    // those rows exist. For example, if product 7 lists product 9, deleting 7
                    // removes that row through the cascade above. Deleting 9 first fails until
                    // that row is gone.
                    table.ForeignKey(
                        name: "FK_ProductoLineaPaquete_Producto_IdProductoLinea",
                        column: x => x.IdProductoLinea,
                        principalTable: "Producto",
                        principalColumn: "IdProducto",
                        onDelete: ReferentialAction.Restrict);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // ProductoPrecio has a caller-supplied IdPrecio, a required IdProducto with cascade,
            // and an IdTipoPrecio smallint with no foreign key to TipoPrecio. Nothing makes the
            // pair IdProducto and IdTipoPrecio unique, so two prices of the same type for one
            // product are accepted. Precio, MargenPorcentaje and UtilidadPorcentaje keep four
            // decimals, but PrecioConImpuesto keeps only two. 12.3456 stays 12.3456 in Precio but
            // becomes 12.35 in PrecioConImpuesto.
            migrationBuilder.CreateTable(
                name: "ProductoPrecio",
                columns: table => new
                {
                    IdPrecio = table.Column<int>(type: "int", nullable: false),
                    IdProducto = table.Column<long>(type: "bigint", nullable: false),
                    IdTipoPrecio = table.Column<short>(type: "smallint", nullable: false),
                    MargenPorcentaje = table.Column<decimal>(type: "decimal(18,4)", nullable: false),
                    Precio = table.Column<decimal>(type: "decimal(18,4)", nullable: false),
                    PrecioConImpuesto = table.Column<decimal>(type: "decimal(16,2)", nullable: false),
                    UtilidadPorcentaje = table.Column<decimal>(type: "decimal(18,4)", nullable: false)
                },
                constraints: table =>
                {
                    // Key only. The index on IdProducto comes from a CreateIndex call below.
                    table.PrimaryKey("PK_ProductoPrecio", x => x.IdPrecio);
                    // A product's prices are deleted together with the product.
                    table.ForeignKey(
                        name: "FK_ProductoPrecio_Producto_IdProducto",
                        column: x => x.IdProducto,
                        principalTable: "Producto",
                        principalColumn: "IdProducto",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // ProductoPresentacion links Producto to PresentacionProducto through its own
            // caller-supplied bigint key. No unique constraint covers the pair, so the same
            // presentation can be attached to one product more than once. CantidadUnidades is a
            // required decimal(16,3), and PrecioOverride is a nullable decimal(18,5).
            // FechaRegistro and FechaModifica are both required. Both principal tables are created
            // before it.
            migrationBuilder.CreateTable(
                name: "ProductoPresentacion",
                columns: table => new
                {
                    IdProductoPresentacion = table.Column<long>(type: "bigint", nullable: false),
                    IdPresentacion = table.Column<int>(type: "int", nullable: false),
                    IdProducto = table.Column<long>(type: "bigint", nullable: false),
                    Activo = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    CantidadUnidades = table.Column<decimal>(type: "decimal(16,3)", nullable: false),
                    FechaModifica = table.Column<DateTime>(type: "datetime", nullable: false),
                    FechaRegistro = table.Column<DateTime>(type: "datetime", nullable: false),
                    PrecioOverride = table.Column<decimal>(type: "decimal(18,5)", nullable: true)
                },
                constraints: table =>
                {
                    // Key only. Each of the two foreign key columns gets its own index below.
                    table.PrimaryKey("PK_ProductoPresentacion", x => x.IdProductoPresentacion);
                    // Deleting a PresentacionProducto row removes every link here that uses it.
                    table.ForeignKey(
                        name: "FK_ProductoPresentacion_PresentacionProducto_IdPresentacion",
                        column: x => x.IdPresentacion,
                        principalTable: "PresentacionProducto",
                        principalColumn: "IdPresentacion",
                        onDelete: ReferentialAction.Cascade);
                    // This cascade also runs from Producto, so a row is removed when either of its
                    // two sides is deleted.
                    table.ForeignKey(
                        name: "FK_ProductoPresentacion_Producto_IdProducto",
                        column: x => x.IdProducto,
                        principalTable: "Producto",
                        principalColumn: "IdProducto",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // ReceptorOtrosValores has a caller-supplied int key and a required IdReceptor with
            // cascade. Nombre, NombreXML, IdTipoCampo and the Requerido flag are required.
            // NombreXML and ValorPredeterminado allow up to 500 characters; ValorPredeterminado
            // may be null.
            migrationBuilder.CreateTable(
                name: "ReceptorOtrosValores",
                columns: table => new
                {
                    IdReceptorOtrosValores = table.Column<int>(type: "int", nullable: false),
                    IdReceptor = table.Column<int>(type: "int", nullable: false),
                    IdTipoCampo = table.Column<string>(type: "varchar(2)", maxLength: 2, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Nombre = table.Column<string>(type: "varchar(60)", unicode: false, maxLength: 60, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    NombreXML = table.Column<string>(type: "varchar(500)", unicode: false, maxLength: 500, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Requerido = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    ValorPredeterminado = table.Column<string>(type: "varchar(500)", unicode: false, maxLength: 500, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    // Key only. Several rows per IdReceptor are allowed, and the CreateIndex below
                    // indexes that column.
                    table.PrimaryKey("PK_ReceptorOtrosValores", x => x.IdReceptorOtrosValores);
                    // Deleting a Receptor deletes all of its rows here.
                    table.ForeignKey(
                        name: "FK_ReceptorOtrosValores_Receptor_IdReceptor",
                        column: x => x.IdReceptor,
                        principalTable: "Receptor",
                        principalColumn: "IdReceptor",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Terminal is keyed by IdContribuyente, IdSucursal and IdTerminal, so a five-character
            // terminal code is unique only within its Sucursal. IdSucursal and IdTerminal are
            // fixed-length char, while ConfiguracionServicio holds IdTerminal as varchar(5) with
            // no foreign key. EsTactil and Nombre are required. IdTipoPrecio and IdOrigenDocumento
            // are nullable numbers with no foreign key to TipoPrecio or OrigenDocumento. The table
            // is created after Sucursal.
            migrationBuilder.CreateTable(
                name: "Terminal",
                columns: table => new
                {
                    IdContribuyente = table.Column<int>(type: "int", nullable: false),
                    IdSucursal = table.Column<string>(type: "char(3)", unicode: false, fixedLength: true, maxLength: 3, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdTerminal = table.Column<string>(type: "char(5)", unicode: false, fixedLength: true, maxLength: 5, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    BloqueaSelectorTipoPrecio = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    BNDatafonoId = table.Column<string>(type: "varchar(10)", unicode: false, maxLength: 10, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    BuscaClientTiempoReal = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    BuscaProdTiempoReal = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    EsTactil = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    FormatoImpresion = table.Column<string>(type: "varchar(10)", unicode: false, maxLength: 10, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdOrigenDocumento = table.Column<int>(type: "int", nullable: true),
                    IdTipoDocumentoDefecto = table.Column<string>(type: "varchar(2)", unicode: false, maxLength: 2, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdTipoPrecio = table.Column<short>(type: "smallint", nullable: true),
                    MaxDocumentosEnCurso = table.Column<int>(type: "int", nullable: true),
                    Nombre = table.Column<string>(type: "varchar(50)", unicode: false, maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    SustituyeTabPorEnter = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    UsaDatafonoBN = table.Column<bool>(type: "tinyint(1)", nullable: true)
                },
                constraints: table =>
                {
                    // The first two key columns match Sucursal's key in order, so the primary key
                    // also serves as the index the composite foreign key needs.
                    table.PrimaryKey("PK_Terminal", x => new { x.IdContribuyente, x.IdSucursal, x.IdTerminal });
                    // This two-column key, named only FK_Terminal, requires both values to match
                    // one Sucursal row. Deleting that Sucursal cascades here.
                    table.ForeignKey(
                        name: "FK_Terminal",
                        columns: x => new { x.IdContribuyente, x.IdSucursal },
                        principalTable: "Sucursal",
                        principalColumns: new[] { "IdContribuyente", "IdSucursal" },
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // ContribuyenteUsuario links Usuario rows to Contribuyente rows. The composite key
            // lets one user be linked to many Contribuyente rows, but only once to each.
            // Administrador is a required flag on each link. Both parent tables are created before
            // it.
            migrationBuilder.CreateTable(
                name: "ContribuyenteUsuario",
                columns: table => new
                {
                    IdContribuyente = table.Column<int>(type: "int", nullable: false),
                    IdUsuario = table.Column<int>(type: "int", nullable: false),
                    Administrador = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    CodigoAccesoRapido = table.Column<string>(type: "varchar(50)", unicode: false, maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    // IdContribuyente leads the key and covers that foreign key's index. IdUsuario
                    // needs the separate index created below.
                    table.PrimaryKey("PK_ContribuyenteUsuario", x => new { x.IdContribuyente, x.IdUsuario });
                    // Deleting a Contribuyente removes its links here. That delete still fails if
                    // any Usuario row names the Contribuyente directly, because of Usuario's
                    // no-action key.
                    table.ForeignKey(
                        name: "FK_ContribuyenteUsuario_Contribuyente_IdContribuyente",
                        column: x => x.IdContribuyente,
                        principalTable: "Contribuyente",
                        principalColumn: "IdContribuyente",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a user removes all of that user's links.
                    table.ForeignKey(
                        name: "FK_ContribuyenteUsuario_Usuario_IdUsuario",
                        column: x => x.IdUsuario,
                        principalTable: "Usuario",
                        principalColumn: "IdUsuario",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // UsuarioAcceso has a caller-supplied IdAcceso and a required IdUsuario with cascade.
            // Eight required bool columns, including Activo, Facturar and Inventario, become 1
            // when an insert omits them. Eliminado, RC_BorrarLineas and Supervisor are required
            // with no default, and the rest are nullable. IdContribuyente, IdSucursal and
            // IdTerminal are required and match Terminal's key columns in type. No foreign key
            // ties them to Terminal, so the database does not check that the terminal exists.
            // MaxDescuento is decimal(16,2).
            migrationBuilder.CreateTable(
                name: "UsuarioAcceso",
                columns: table => new
                {
                    IdAcceso = table.Column<int>(type: "int", nullable: false),
                    IdUsuario = table.Column<int>(type: "int", nullable: false),
                    Activo = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: true),
                    BloquearEnCadaPedidoLocal = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    BloqueoCierreCaja = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    Caducidad = table.Column<DateTime>(type: "datetime", nullable: true),
                    Cierre = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: true),
                    Clientes = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    CodigoSupervisor = table.Column<string>(type: "varchar(20)", unicode: false, maxLength: 20, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Consignaciones = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    CuentasPorCobrar = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: true),
                    CuentasPorPagar = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: true),
                    Devolucion = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: true),
                    Eliminado = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    Facturar = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: true),
                    FechaModifica = table.Column<DateTime>(type: "datetime", nullable: true),
                    FechaRegistro = table.Column<DateTime>(type: "datetime", nullable: false),
                    IdContribuyente = table.Column<int>(type: "int", nullable: false),
                    IdSucursal = table.Column<string>(type: "char(3)", unicode: false, fixedLength: true, maxLength: 3, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdTerminal = table.Column<string>(type: "char(5)", unicode: false, fixedLength: true, maxLength: 5, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Informes = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    IngresarPedidosLocales = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    Inventario = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: true),
                    ListaFacturas = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    ListaPedidosLocales = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    MaxDescuento = table.Column<decimal>(type: "decimal(16,2)", nullable: true),
                    OpcionesJalvofen = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    Pedidos = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    PermiteAnularDocumentos = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: true),
                    Productos = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    ProductosEditar = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    Proformas = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    Proveedores = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    RC_BorrarLineas = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    SoloAccesoLocal = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    Supervisor = table.Column<bool>(type: "tinyint(1)", nullable: false)
                },
                constraints: table =>
                {
                    // Key only. Nothing makes IdUsuario together with the three terminal columns
                    // unique, so one user can have several rows for the same terminal.
                    table.PrimaryKey("PK_UsuarioAcceso", x => x.IdAcceso);
                    // Deleting a user removes all of that user's rows here.
                    table.ForeignKey(
                        name: "FK_UsuarioAcceso_Usuario_IdUsuario",
                        column: x => x.IdUsuario,
                        principalTable: "Usuario",
                        principalColumn: "IdUsuario",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // MySQL needs an index on each foreign key column and creates one itself if none
            // exists. Declaring it here gives it a known name. IdUsuario is not the leading column
            // of the composite key, so it needs this index, which also serves lookups of all links
            // for one user.
            migrationBuilder.CreateIndex(
                name: "IX_ContribuyenteUsuario_IdUsuario",
                table: "ContribuyenteUsuario",
                column: "IdUsuario");

            // This index is non-unique on the nullable IdProducto. Rows with null values are
            // indexed without conflicting with each other.
            migrationBuilder.CreateIndex(
                name: "IX_ProductoEquivalencia_IdProducto",
                table: "ProductoEquivalencia",
                column: "IdProducto");

            // This index serves the cascade from Producto through IdProducto and lookups of all
            // rows for one product.
            migrationBuilder.CreateIndex(
                name: "IX_ProductoLineaPaquete_IdProducto",
                table: "ProductoLineaPaquete",
                column: "IdProducto");

            // This index serves the restrict check: before a product is deleted, MySQL looks for
            // it in IdProductoLinea through this index instead of scanning the table.
            migrationBuilder.CreateIndex(
                name: "IX_ProductoLineaPaquete_IdProductoLinea",
                table: "ProductoLineaPaquete",
                column: "IdProductoLinea");

            // Because the index is non-unique, several prices per product stay allowed. It is used
            // by the cascade from Producto and by lookups of a product's prices.
            migrationBuilder.CreateIndex(
                name: "IX_ProductoPrecio_IdProducto",
                table: "ProductoPrecio",
                column: "IdProducto");

            // This index serves the cascade from PresentacionProducto and lookups of the products
            // using one presentation.
            migrationBuilder.CreateIndex(
                name: "IX_ProductoPresentacion_IdPresentacion",
                table: "ProductoPresentacion",
                column: "IdPresentacion");

            // This index serves the cascade from Producto. It and the previous index are separate
            // single-column indexes, not one index over both columns.
            migrationBuilder.CreateIndex(
                name: "IX_ProductoPresentacion_IdProducto",
                table: "ProductoPresentacion",
                column: "IdProducto");

            // This index on IdReceptor is used by the cascade from Receptor and by lookups of one
            // receptor's rows.
            migrationBuilder.CreateIndex(
                name: "IX_ReceptorOtrosValores_IdReceptor",
                table: "ReceptorOtrosValores",
                column: "IdReceptor");

            // This index on Usuario's nullable IdContribuyente is used by the no-action check when
            // a Contribuyente is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_Usuario_IdContribuyente",
                table: "Usuario",
                column: "IdContribuyente");

            // This index on IdUsuario is used by the cascade from Usuario and by lookups of one
            // user's access rows.
            migrationBuilder.CreateIndex(
                name: "IX_UsuarioAcceso_IdUsuario",
                table: "UsuarioAcceso",
                column: "IdUsuario");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Order matters: MySQL refuses to drop a table that another table's foreign key still
            // references, so tables holding references are dropped before the tables they point
            // to.
            migrationBuilder.DropTable(
                name: "ActividadEconomica");

            // Each DropTable removes the table together with all its rows, so rolling back loses
            // the data. ConfiguracionServicio has no foreign keys in either direction, so its
            // place in this sequence is free.
            migrationBuilder.DropTable(
                name: "ConfiguracionServicio");

            // This table references Contribuyente, so it is dropped before Contribuyente.
            migrationBuilder.DropTable(
                name: "ContribuyenteAdministracion");

            // This table references both Contribuyente and Usuario, so it has to go before either
            // of them.
            migrationBuilder.DropTable(
                name: "ContribuyenteUsuario");

            // Descuentos has no foreign keys, so it could be dropped anywhere in the sequence.
            migrationBuilder.DropTable(
                name: "Descuentos");

            // This table references FacturaOffline, which is dropped further down.
            migrationBuilder.DropTable(
                name: "DetalleFacturaOffline");

            // This table references FacturaProformaOffline, which is dropped further down.
            migrationBuilder.DropTable(
                name: "DetalleFacturaProformaOffline");

            // This table references Contribuyente.
            migrationBuilder.DropTable(
                name: "FacturasFormato");

            // FechaSincronizacion has no foreign keys.
            migrationBuilder.DropTable(
                name: "FechaSincronizacion");

            // This table references Producto, which is dropped further down.
            migrationBuilder.DropTable(
                name: "ProductoEquivalencia");

            // This table references Producto, which is dropped further down.
            migrationBuilder.DropTable(
                name: "ProductoImpuesto");

            // This table holds two foreign keys to Producto, one cascade and one restrict, so
            // Producto has to wait until it is gone.
            migrationBuilder.DropTable(
                name: "ProductoLineaPaquete");

            // This table references Producto, which is dropped further down.
            migrationBuilder.DropTable(
                name: "ProductoPrecio");

            // This table references both Producto and PresentacionProducto, and both are dropped
            // later.
            migrationBuilder.DropTable(
                name: "ProductoPresentacion");

            // This table references Receptor, which is dropped further down.
            migrationBuilder.DropTable(
                name: "ReceptorOtrosValores");

            // Its two-column key references Sucursal, which is dropped further down.
            migrationBuilder.DropTable(
                name: "Terminal");

            // This table references Usuario. After this step, no remaining table refers to
            // FacturaOffline, FacturaProformaOffline, Producto, Receptor, Sucursal or Usuario.
            migrationBuilder.DropTable(
                name: "UsuarioAcceso");

            // The offline invoice and quote headers come only after their detail tables above are
            // gone.
            migrationBuilder.DropTable(
                name: "FacturaOffline");

            // This table has no foreign keys of its own, so it could also be dropped before
            // FacturaOffline.
            migrationBuilder.DropTable(
                name: "FacturaProformaOffline");

            // All five tables that referenced Producto are gone, and Producto itself references
            // nothing.
            migrationBuilder.DropTable(
                name: "Producto");

            // ReceptorOtrosValores is gone, and Receptor has no foreign keys of its own.
            migrationBuilder.DropTable(
                name: "Receptor");

            // Terminal is gone. Sucursal still references Contribuyente, so it must be dropped
            // before Contribuyente.
            migrationBuilder.DropTable(
                name: "Sucursal");

            // ContribuyenteUsuario and UsuarioAcceso are gone. Usuario still references
            // Contribuyente.
            migrationBuilder.DropTable(
                name: "Usuario");

            // OrigenDocumento has no foreign keys, and the IdOrigenDocumento values in other
            // tables were never constrained.
            migrationBuilder.DropTable(
                name: "OrigenDocumento");

            // ProductoPresentacion, the only table that referenced this one, is already gone.
            migrationBuilder.DropTable(
                name: "PresentacionProducto");

            // No foreign key refers to TipoPrecio, so its position in the sequence is free.
            migrationBuilder.DropTable(
                name: "TipoPrecio");

            // Contribuyente goes last. Moving a parent table above its dependents would make this
            // rollback fail partway.
            migrationBuilder.DropTable(
                name: "Contribuyente");
        }
    }
}
