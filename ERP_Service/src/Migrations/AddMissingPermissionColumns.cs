#nullable disable

using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace ERP_Service.Migrations
{
    /// <inheritdoc />
    public partial class AddMissingPermissionColumns : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every other permission column here is nullable with no default, so existing rows
            // read back as null rather than false. The model maps them as bool?, so any code that
            // checks them has to decide how null counts.
            migrationBuilder.AddColumn<bool>(
                name: "AplicaTomaFisica",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "BloquearEnCadaFactura",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "ClientesEditar",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "Dashboard",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "DevolucionProveedores",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "EditaFacturaCompra",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "EliminaProformas",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "EliminarPedidosLocales",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "FacturarPedidosLocales",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "GastosNoFacturados",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "ListaCierreCaja",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "PedidosBorrar",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "PedidosTemporales",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "PermiteClonarDocumentos",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "PermiteEditarExistencias",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            // This is the only column in the migration added as NOT NULL. The default of false
            // fills every existing UsuarioAcceso row, so no user gains this permission when the
            // schema is updated. The model snapshot maps it as a non-nullable bool. If nullability
            // or the default changes here, the snapshot must change with it, or the next generated
            // migration will alter the column.
            migrationBuilder.AddColumn<bool>(
                name: "PermiteEditarPrecioVenta",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "ReportesFinancieros",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "RequiereSupervisorAbrirCajon",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "Sucursales",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "Usuarios",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "VinculacionProductos",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);

            // These three are per-company switches rather than per-user ones.
            // ContribuyenteAdministracion is keyed by IdContribuyente alone, so each company has
            // at most one row. Like the user columns, they start as null on existing rows.
            migrationBuilder.AddColumn<bool>(
                name: "HabilitaOrigenDocumento",
                table: "ContribuyenteAdministracion",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "HabilitaPedidosTemporales",
                table: "ContribuyenteAdministracion",
                type: "tinyint(1)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "HabilitaVinculacionProductos",
                table: "ContribuyenteAdministracion",
                type: "tinyint(1)",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down drops the same 24 columns that Up adds, so any permission or feature values
            // saved since Up ran are lost on rollback. Each name and table must match Up exactly,
            // or the drop fails and stops the rollback.
            migrationBuilder.DropColumn(
                name: "AplicaTomaFisica",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "BloquearEnCadaFactura",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "ClientesEditar",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "Dashboard",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "DevolucionProveedores",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "EditaFacturaCompra",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "EliminaProformas",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "EliminarPedidosLocales",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "FacturarPedidosLocales",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "GastosNoFacturados",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "ListaCierreCaja",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "PedidosBorrar",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "PedidosTemporales",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "PermiteClonarDocumentos",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "PermiteEditarExistencias",
                table: "UsuarioAcceso");

            // After a rollback and re-apply, every user goes back to the false default for this
            // column, whatever was stored before.
            migrationBuilder.DropColumn(
                name: "PermiteEditarPrecioVenta",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "ReportesFinancieros",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "RequiereSupervisorAbrirCajon",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "Sucursales",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "Usuarios",
                table: "UsuarioAcceso");

            migrationBuilder.DropColumn(
                name: "VinculacionProductos",
                table: "UsuarioAcceso");

            // These drops remove the per-company switches. No other table in the model references
            // these columns, so the order of the drops does not matter.
            migrationBuilder.DropColumn(
                name: "HabilitaOrigenDocumento",
                table: "ContribuyenteAdministracion");

            migrationBuilder.DropColumn(
                name: "HabilitaPedidosTemporales",
                table: "ContribuyenteAdministracion");

            migrationBuilder.DropColumn(
                name: "HabilitaVinculacionProductos",
                table: "ContribuyenteAdministracion");
        }
    }
}
