using ERP_Service.Model;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ERP_Service.Migrations
{
    /// <inheritdoc />
    public partial class AddMissingSucursalColumns : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every column added here except MaxDocumentosEnCurso is nullable with no default, so
            // existing Sucursal rows read back as null for it; consumers must treat null as "not
            // configured" rather than false, zero or empty.
            migrationBuilder.AddColumn<bool>(
                name: "AgrupaProductosEnTiquete",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            // Limited to 20 characters; the maxLength must match the model property, or the next
            // model snapshot diff will generate an AlterColumn.
            migrationBuilder.AddColumn<string>(
                name: "CodigoClienteJalvofenMenudeo",
                table: "Sucursal",
                type: "varchar(20)",
                unicode: false,
                maxLength: 20,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // smallint holds -32768 to 32767; no check here stops negative or zero copy counts, so
            // the code that reads the value has to handle them.
            migrationBuilder.AddColumn<short>(
                name: "CopiasEncomienda",
                table: "Sucursal",
                type: "smallint",
                nullable: true);

            migrationBuilder.AddColumn<short>(
                name: "CopiasFacCredito",
                table: "Sucursal",
                type: "smallint",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "DesactivaValidacionTarifas",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "Encomiendas",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "EspacioFirmaTiqueteContado",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "ExistenciaSoloLectura",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "HabilitaBtnGuardarSinImprimir",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "HabilitaBtnImpServicio",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "HabilitaCompraSimplificada",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "HabilitaDescuentosRecibosCXC",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "HabilitaGastosNoFacturados",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "HabilitaPresentacionesProducto",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "HabilitaSelectorPrecioProgresivo",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "HabilitaimpresionA5",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            // Plain int with no foreign key created in this migration, so the database does not
            // enforce that the id refers to an existing row.
            migrationBuilder.AddColumn<int>(
                name: "IdReceptorDefecto",
                table: "Sucursal",
                type: "int",
                nullable: true);

            // The only non-nullable column in this migration; MySQL fills every existing Sucursal
            // row with 4 when the column is added, so the add succeeds on a populated table.
            // Making it non-nullable without a default would fail or require a backfill first.
            migrationBuilder.AddColumn<int>(
                name: "MaxDocumentosEnCurso",
                table: "Sucursal",
                type: "int",
                nullable: false,
                defaultValue: 4);

            migrationBuilder.AddColumn<bool>(
                name: "MuestraCodigoProductoEnTiquete",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "MuestraNombreComercialLista",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "MuestraTerminalEnTiquete",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "MuestraTipoCambio",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "OcultarVentanaConfirmarVuelto",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "OcultarVentanaVuelto",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "OrdenarLineasEnTiquete",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "PermiteDecimalesEnUnidades",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "PermiteEditarDescripcionProducto",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "PermiteEditarPrecioVenta",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            // unicode false maps to varchar rather than nvarchar in the model, yet the charset
            // annotation still stores utf8mb4; values longer than 2 characters are rejected or
            // truncated depending on the server's SQL mode.
            migrationBuilder.AddColumn<string>(
                name: "PrecioVentaEdita",
                table: "Sucursal",
                type: "varchar(2)",
                unicode: false,
                maxLength: 2,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // varchar(500) under utf8mb4 can take up to 2000 bytes per value, which counts toward
            // the MySQL row-size limit together with TextoFacturaCredito and the other text
            // columns on Sucursal.
            migrationBuilder.AddColumn<string>(
                name: "TextoFacturaContado",
                table: "Sucursal",
                type: "varchar(500)",
                maxLength: 500,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            migrationBuilder.AddColumn<string>(
                name: "TextoFacturaCredito",
                table: "Sucursal",
                type: "varchar(500)",
                maxLength: 500,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // Unlike the other text columns, this one sets no maxLength or unicode flag, so the
            // limit of 100 lives only in the column type; keep it in step with the model's
            // configuration, or a later migration may alter the column again.
            migrationBuilder.AddColumn<string>(
                name: "TextoFirmaTiquete",
                table: "Sucursal",
                type: "varchar(100)",
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // Stored as a smallint code; the meaning of each value is defined outside the schema,
            // and null means no mode was set for the branch.
            migrationBuilder.AddColumn<short>(
                name: "TipoBusquedaClientes",
                table: "Sucursal",
                type: "smallint",
                nullable: true);

            // Holds at most 3 characters; the same length rule as PrecioVentaEdita applies if the
            // model's maximum changes.
            migrationBuilder.AddColumn<string>(
                name: "TipoImpresionDocumentoCredito",
                table: "Sucursal",
                type: "varchar(3)",
                unicode: false,
                maxLength: 3,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            migrationBuilder.AddColumn<bool>(
                name: "TiqueteSimplificadoDefecto",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "UsaTarifasAgropecuarias",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "UsaTipoPrecioPorCliente",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "ValidarStockProforma",
                table: "Sucursal",
                type: "tinyint(1)",
                nullable: true);
        }
    }
}
