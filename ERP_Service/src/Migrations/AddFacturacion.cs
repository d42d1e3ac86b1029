/*
 * Down rolls back this migration with two DropTable calls, removing "DetalleFacturaOffline" before
 * "FacturaOffline".
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ERP_Service.Migrations
{
    /// <inheritdoc />
    public partial class AddFacturacion : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "DetalleFacturaOffline");

            // "FacturaOffline" is dropped last, only after the line table is gone.
            migrationBuilder.DropTable(
                name: "FacturaOffline");
        }
    }
}
