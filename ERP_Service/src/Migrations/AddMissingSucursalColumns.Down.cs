using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ERP_Service.Migrations
{
    /// <inheritdoc />
    public partial class AddMissingSucursalColumns : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses the matching Up by dropping each column it added to Sucursal; any values
            // stored in these columns are lost and are not restored by a later Up.
            migrationBuilder.DropColumn(
                name: "AgrupaProductosEnTiquete",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "CodigoClienteJalvofenMenudeo",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "CopiasEncomienda",
                table: "Sucursal");

            // CopiasEncomienda and CopiasFacCredito are separate columns; dropping one leaves the
            // other in place.
            migrationBuilder.DropColumn(
                name: "CopiasFacCredito",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "DesactivaValidacionTarifas",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "Encomiendas",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "EspacioFirmaTiqueteContado",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "ExistenciaSoloLectura",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "HabilitaBtnGuardarSinImprimir",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "HabilitaBtnImpServicio",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "HabilitaCompraSimplificada",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "HabilitaDescuentosRecibosCXC",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "HabilitaGastosNoFacturados",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "HabilitaPresentacionesProducto",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "HabilitaSelectorPrecioProgresivo",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "HabilitaimpresionA5",
                table: "Sucursal");

            // IdReceptorDefecto is dropped like the other columns; if an index or foreign key
            // references it, that constraint must be removed before this step or the drop fails.
            migrationBuilder.DropColumn(
                name: "IdReceptorDefecto",
                table: "Sucursal");

            // Entity code that still maps any of these properties will fail against the table once
            // Down has run, so the model must be reverted together with the schema.
            migrationBuilder.DropColumn(
                name: "MaxDocumentosEnCurso",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "MuestraCodigoProductoEnTiquete",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "MuestraNombreComercialLista",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "MuestraTerminalEnTiquete",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "MuestraTipoCambio",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "OcultarVentanaConfirmarVuelto",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "OcultarVentanaVuelto",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "OrdenarLineasEnTiquete",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "PermiteDecimalesEnUnidades",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "PermiteEditarDescripcionProducto",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "PermiteEditarPrecioVenta",
                table: "Sucursal");

            // PrecioVentaEdita and PermiteEditarPrecioVenta are distinct columns and both are
            // removed.
            migrationBuilder.DropColumn(
                name: "PrecioVentaEdita",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "TextoFacturaContado",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "TextoFacturaCredito",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "TextoFirmaTiquete",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "TipoBusquedaClientes",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "TipoImpresionDocumentoCredito",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "TiqueteSimplificadoDefecto",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "UsaTarifasAgropecuarias",
                table: "Sucursal");

            migrationBuilder.DropColumn(
                name: "UsaTipoPrecioPorCliente",
                table: "Sucursal");

            // This is the last column added by Up; keep this list in step with Up so that no added
            // column survives a rollback.
            migrationBuilder.DropColumn(
                name: "ValidarStockProforma",
                table: "Sucursal");
        }
    }
}
