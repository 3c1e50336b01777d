/*
 * Creates the four tables the Bolid driver's data layer starts from. Three link tables share one
 * shape, mapping a string IntellectId to an integer BolidId. The fourth, BolidDevices, holds one
 * row per device, keyed by a Guid. Down removes all four tables, so rolling back loses every row
 * they hold.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace dralaria.driver.bolid.data.migration
{
    /// <inheritdoc />
    public partial class Initial : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only IntellectId is the key, so each IntellectId maps to at most one BolidId.
            // Nothing keeps a BolidId unique, so several IntellectIds may point to the same
            // BolidId.
            migrationBuilder.CreateTable(
                name: "BolidAccessLevelLinks",
                columns: table => new
                {
                    IntellectId = table.Column<string>(type: "TEXT", nullable: false),
                    BolidId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_BolidAccessLevelLinks", x => x.IntellectId);
                });

            // The Guid key is given the TEXT store type. LastEvent is a required integer, while
            // Address may be null.
            migrationBuilder.CreateTable(
                name: "BolidDevices",
                columns: table => new
                {
                    BolidDeviceId = table.Column<Guid>(type: "TEXT", nullable: false),
                    LastEvent = table.Column<int>(type: "INTEGER", nullable: false),
                    Address = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_BolidDevices", x => x.BolidDeviceId);
                });

            // Person links use the same one-key shape as the access-level links, with the same
            // one-to-one rule on IntellectId only.
            migrationBuilder.CreateTable(
                name: "BolidPersonLinks",
                columns: table => new
                {
                    IntellectId = table.Column<string>(type: "TEXT", nullable: false),
                    BolidId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_BolidPersonLinks", x => x.IntellectId);
                });

            // Time-zone links follow the same shape again: IntellectId is the key and BolidId is a
            // plain integer.
            migrationBuilder.CreateTable(
                name: "BolidTimeZoneLinks",
                columns: table => new
                {
                    IntellectId = table.Column<string>(type: "TEXT", nullable: false),
                    BolidId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_BolidTimeZoneLinks", x => x.IntellectId);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // None of these tables has a foreign key to another, so the order of the drops does
            // not matter.
            migrationBuilder.DropTable(
                name: "BolidAccessLevelLinks");

            migrationBuilder.DropTable(
                name: "BolidDevices");

            migrationBuilder.DropTable(
                name: "BolidPersonLinks");

            migrationBuilder.DropTable(
                name: "BolidTimeZoneLinks");
        }
    }
}
