/*
 * Creates the two tables of the BeltanoContext model, Persons and Timezones, each mapping a
 * StringBeltanoId key to one non-nullable TEXT value; Down drops both again, leaving no table from
 * this migration behind.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace dralaria.driver.beltano.Migrations
{
    /// <inheritdoc />
    public partial class Init : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // StringBeltanoId is the primary key, so each access-control person maps to exactly
            // one Uid; a second insert with the same id fails.
            migrationBuilder.CreateTable(
                name: "Persons",
                columns: table => new
                {
                    StringBeltanoId = table.Column<string>(type: "TEXT", nullable: false),
                    Uid = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Persons", x => x.StringBeltanoId);
                });

            // Timezones has the same shape as Persons: its primary key on StringBeltanoId allows
            // one TimezoneUid per id, and TimezoneUid cannot be null.
            migrationBuilder.CreateTable(
                name: "Timezones",
                columns: table => new
                {
                    StringBeltanoId = table.Column<string>(type: "TEXT", nullable: false),
                    TimezoneUid = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Timezones", x => x.StringBeltanoId);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The two tables have no foreign key between them, so Down can drop them in either
            // order.
            migrationBuilder.DropTable(
                name: "Persons");

            migrationBuilder.DropTable(
                name: "Timezones");
        }
    }
}
