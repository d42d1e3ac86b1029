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
            // Up creates only ContribuyenteActividadEconomica; CreateBaseSchema's Down drops the
            // tables that were there before it.
            migrationBuilder.DropTable(
                name: "ContribuyenteActividadEconomica");
        }
    }
}
