using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ERP_Service.Migrations
{
    /// <inheritdoc />
    public partial class AddRequiereSupervisorEditarPrecio : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable with no default, so existing UsuarioAcceso rows hold NULL and readers must
            // handle an unset value.
            migrationBuilder.AddColumn<bool>(
                name: "RequiereSupervisorEditarPrecio",
                table: "UsuarioAcceso",
                type: "tinyint(1)",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back discards every stored value, and reapplying Up brings back only NULLs.
            migrationBuilder.DropColumn(
                name: "RequiereSupervisorEditarPrecio",
                table: "UsuarioAcceso");
        }
    }
}
