/*
 * Adds the taxpayer-to-activity link table when EF Core applies this migration for AppDbContext.
 * EF Core records the id in the Migration attribute, not the class name, in its history table to
 * tell whether Up has already run.
 */
using System;
using ERP_Service.Model;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ERP_Service.Migrations
{
    /// <inheritdoc />
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both key columns are non-nullable, so every row must name one taxpayer and one
            // activity.
            migrationBuilder.CreateTable(
                name: "ContribuyenteActividadEconomica",
                columns: table => new
                {
                    IdContribuyente = table.Column<int>(type: "int", nullable: false),
                    IdActividadEconomica = table.Column<string>(type: "varchar(6)", unicode: false, maxLength: 6, nullable: false),
                    ActividadPrincipal = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    Eliminado = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    FechaRegistro = table.Column<DateTime>(type: "datetime", nullable: false)
                },
                constraints: table =>
                {
                    // With IdContribuyente first, lookups by taxpayer can use the key's leading
                    // column, and inserting the same pair twice fails.
                    table.PrimaryKey(
                        "PK_ContribuyenteActividadEconomica",
                        x => new { x.IdContribuyente, x.IdActividadEconomica });
                    // Only IdContribuyente is checked against another table, so an insert naming a
                    // missing taxpayer is rejected while IdActividadEconomica is not validated
                    // here.
                    table.ForeignKey(
                        name: "FK_ContribuyenteActividadEconomica_Contribuyente_IdContribuyente",
                        column: x => x.IdContribuyente,
                        principalTable: "Contribuyente",
                        principalColumn: "IdContribuyente",
                        onDelete: ReferentialAction.Cascade);
                });
        }
    }
}
