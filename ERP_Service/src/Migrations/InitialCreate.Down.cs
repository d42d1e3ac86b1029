using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ERP_Service.Migrations
{
    /// <inheritdoc />
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Order matters: MySQL refuses to drop a table that another table's foreign key still
            // references, so tables holding references are dropped before the tables they point
            // to.
            migrationBuilder.DropTable(
                name: "ActividadEconomica");

            migrationBuilder.DropTable(
                name: "ConfiguracionServicio");

            migrationBuilder.DropTable(
                name: "ContribuyenteActividadEconomica");

            migrationBuilder.DropTable(
                name: "ContribuyenteAdministracion");

            migrationBuilder.DropTable(
                name: "ContribuyenteUsuario");

            migrationBuilder.DropTable(
                name: "Descuentos");

            migrationBuilder.DropTable(
                name: "DetalleFacturaOffline");

            migrationBuilder.DropTable(
                name: "DetalleFacturaProformaOffline");

            migrationBuilder.DropTable(
                name: "FacturasFormato");

            migrationBuilder.DropTable(
                name: "FechaSincronizacion");

            migrationBuilder.DropTable(
                name: "ProductoEquivalencia");

            migrationBuilder.DropTable(
                name: "ProductoImpuesto");

            migrationBuilder.DropTable(
                name: "ProductoLineaPaquete");

            migrationBuilder.DropTable(
                name: "ProductoPrecio");

            migrationBuilder.DropTable(
                name: "ProductoPresentacion");

            migrationBuilder.DropTable(
                name: "ReceptorOtrosValores");

            migrationBuilder.DropTable(
                name: "Terminal");

            migrationBuilder.DropTable(
                name: "UsuarioAcceso");

            // The offline invoice and quote headers come only after their detail tables above are
            // gone.
            migrationBuilder.DropTable(
                name: "FacturaOffline");

            migrationBuilder.DropTable(
                name: "FacturaProformaOffline");

            migrationBuilder.DropTable(
                name: "Producto");

            migrationBuilder.DropTable(
                name: "Receptor");

            migrationBuilder.DropTable(
                name: "Sucursal");

            migrationBuilder.DropTable(
                name: "Usuario");

            // Contribuyente goes last. Moving a parent table above its dependents would make this
            // rollback fail partway.
            migrationBuilder.DropTable(
                name: "Contribuyente");
        }
    }
}
