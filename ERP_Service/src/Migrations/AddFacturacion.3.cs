/*
 * Adds and removes the DetalleFacturaOffline table through Entity Framework Core's migration API
 * on MySQL. Up builds the table with its columns, a composite primary key and a foreign key to
 * FacturaOffline, and Down undoes exactly that by dropping the table. The DbContext and Migration
 * attributes tie the class to AppDbContext and give it the identifier EF uses to record it as
 * applied, so Up runs once per database and Down only when rolling back past it.
 */
using System;
using ERP_Service.Model;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using MySql.EntityFrameworkCore.Metadata;

#nullable disable

namespace ERP_Service.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20240501214719_AddFacturacion")]
    public partial class AddFacturacion : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Product, customer and user ids, the text fields and EstadoAnul accept null, while
            // every quantity, tax, price and cost value is required. The monetary columns are
            // stored as double and carry precision 18 and scale 2 as column facets. Only
            // IdFacturaOffline is tied to FacturaOffline by a constraint; FacturaOfflineId is a
            // nullable int with no constraint of its own here.
            migrationBuilder.CreateTable(
                name: "DetalleFacturaOffline",
                columns: table => new
                {
                    IdFacturaOffline = table.Column<int>(type: "int", nullable: false),
                    NumeroLinea = table.Column<int>(type: "int", nullable: false),
                    IdFactura = table.Column<int>(type: "int", nullable: false),
                    IdProducto = table.Column<int>(type: "int", nullable: true),
                    IdCliente = table.Column<int>(type: "int", nullable: true),
                    IdUsuario = table.Column<int>(type: "int", nullable: true),
                    Codigo = table.Column<string>(type: "varchar(25)", fixedLength: true, maxLength: 25, nullable: true),
                    Nombre = table.Column<string>(type: "varchar(200)", fixedLength: true, maxLength: 200, nullable: true),
                    Descripcion = table.Column<string>(type: "varchar(200)", fixedLength: true, maxLength: 200, nullable: true),
                    Cantidad = table.Column<double>(type: "double", precision: 18, scale: 2, nullable: false),
                    PorcentajeIva = table.Column<double>(type: "double", precision: 18, scale: 2, nullable: false),
                    PrecioIvaCaja = table.Column<double>(type: "double", precision: 18, scale: 2, nullable: false),
                    PrecioIvaUnitario = table.Column<double>(type: "double", precision: 18, scale: 2, nullable: false),
                    PrecioIvaTotal = table.Column<double>(type: "double", precision: 18, scale: 2, nullable: false),
                    PrecioCaja = table.Column<double>(type: "double", precision: 18, scale: 2, nullable: false),
                    PrecioUnitario = table.Column<double>(type: "double", precision: 18, scale: 2, nullable: false),
                    PrecioTotal = table.Column<double>(type: "double", precision: 18, scale: 2, nullable: false),
                    Bonificacion = table.Column<double>(type: "double", precision: 18, scale: 2, nullable: false),
                    PrecioCostoCaja = table.Column<double>(type: "double", precision: 18, scale: 2, nullable: false),
                    PrecioCostoUnitario = table.Column<double>(type: "double", precision: 18, scale: 2, nullable: false),
                    PrecioCostoTotal = table.Column<double>(type: "double", precision: 18, scale: 2, nullable: false),
                    EstadoCDC = table.Column<int>(type: "int", nullable: false),
                    EstadoAnul = table.Column<int>(type: "int", nullable: true),
                    OrigenMercaderia = table.Column<string>(type: "varchar(10)", fixedLength: true, maxLength: 10, nullable: true),
                    Estado = table.Column<string>(type: "varchar(10)", fixedLength: true, maxLength: 10, nullable: true),
                    FechaSubida = table.Column<DateTime>(type: "datetime(6)", nullable: false),
                    RegStatus = table.Column<int>(type: "int", nullable: false),
                    UltAct = table.Column<DateTime>(type: "datetime(6)", nullable: false),
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySQL:ValueGenerationStrategy", MySQLValueGenerationStrategy.IdentityColumn),
                    FacturaOfflineId = table.Column<int>(type: "int", nullable: true)
                },
                constraints: table =>
                {
                    // Within one offline invoice each NumeroLinea may appear only once. For
                    // example, invoice 7 may hold lines (7,1), (7,2) and (7,3), and inserting
                    // (7,2) again is rejected. The same line number can still be used under a
                    // different invoice.
                    table.PrimaryKey("PK_DetalleFacturaOffline", x => new { x.IdFacturaOffline, x.NumeroLinea });
                    table.UniqueConstraint("AK_DetalleFacturaOffline_Id", x => x.Id);
                    // Every line's IdFacturaOffline must match an existing FacturaOffline.Id, and
                    // FacturaOffline must already exist with that column when this runs, or
                    // creating the constraint fails. Cascade means that deleting an offline
                    // invoice row makes the database remove all of its lines in the same
                    // statement.
                    table.ForeignKey(
                        name: "FK_DetalleFacturaOffline_FacturaOffline_IdFacturaOffline",
                        column: x => x.IdFacturaOffline,
                        principalTable: "FacturaOffline",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back removes the table together with every stored line. No other table in
            // this migration references it, so it can be dropped without first removing any
            // constraint.
            migrationBuilder.DropTable(
                name: "DetalleFacturaOffline");
        }
    }
}
