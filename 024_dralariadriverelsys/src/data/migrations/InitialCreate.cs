/*
 * Creates the driver's database schema: controllers, the devices on each controller, and four link
 * tables that map a device's records to their numbers on that device. Rows are keyed by Guid, and
 * the foreign keys cascade, so deleting a controller removes its devices and then their links.
 * Down drops the tables in an order that keeps every foreign key satisfied.
 */
using System;
using dralaria.driver.elsys.module.service.db;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace dralaria.driver.elsys.data.migrations
{
    /// <summary>
    /// The schema that ElsysContextModelSnapshot describes: controllers, their devices, and the links
    /// of each device's cards, access levels, time blocks and holidays to their numbers on it.
    /// </summary>
    [DbContext(typeof(ElsysContext))]
    [Migration("20240101000000_InitialCreate")]
    public class InitialCreate : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each controller row holds the IP address it is reached at; the unique index created
            // near the end allows only one row per address.
            migrationBuilder.CreateTable(
                name: "ElsysControllers",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    IpAddress = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_ElsysControllers", x => x.Id));

            migrationBuilder.CreateTable(
                name: "ElsysDevices",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ControllerId = table.Column<Guid>(type: "TEXT", nullable: false),
                    DeviceId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ElsysDevices", x => x.Id);
                    // DeviceId on this table is the device's integer number on its controller, and
                    // the cascade deletes a controller's devices along with it.
                    table.ForeignKey("FK_ElsysDevices_ElsysControllers_ControllerId", x => x.ControllerId,
                        "ElsysControllers", "Id", onDelete: ReferentialAction.Cascade);
                });

            // The four link tables have the same shape, so one loop builds them all; each table
            // name also forms its key, foreign key and index names, for example PK_ElsysCardLinks.
            foreach (var link in new[] { "ElsysAccessLevelLinks", "ElsysCardLinks", "ElsysHolidayLinks", "ElsysTimeblockLinks" })
            {
                // Here DeviceId is the Guid row id of ElsysDevices, not that table's integer
                // DeviceId column.
                migrationBuilder.CreateTable(
                    name: link,
                    columns: table => new
                    {
                        Id = table.Column<Guid>(type: "TEXT", nullable: false),
                        DeviceId = table.Column<Guid>(type: "TEXT", nullable: false),
                        InnerId = table.Column<string>(type: "TEXT", nullable: false),
                        OuterId = table.Column<int>(type: "INTEGER", nullable: false)
                    },
                    constraints: table =>
                    {
                        table.PrimaryKey($"PK_{link}", x => x.Id);
                        table.ForeignKey($"FK_{link}_ElsysDevices_DeviceId", x => x.DeviceId,
                            "ElsysDevices", "Id", onDelete: ReferentialAction.Cascade);
                    });
                // Together with the next index, this makes the mapping one-to-one within a device:
                // an InnerId has one OuterId and an OuterId has one InnerId, while other devices
                // may reuse both values.
                migrationBuilder.CreateIndex($"IX_{link}_DeviceId_InnerId", link, ["DeviceId", "InnerId"], unique: true);
                migrationBuilder.CreateIndex($"IX_{link}_DeviceId_OuterId", link, ["DeviceId", "OuterId"], unique: true);
            }

            migrationBuilder.CreateIndex("IX_ElsysControllers_IpAddress", "ElsysControllers", "IpAddress", unique: true);
            // A device number can appear only once on a given controller, though different
            // controllers may use the same number.
            migrationBuilder.CreateIndex("IX_ElsysDevices_ControllerId_DeviceId", "ElsysDevices", ["ControllerId", "DeviceId"], unique: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The link tables go first and ElsysControllers last, so no table is dropped while
            // another table's foreign key still points at it.
            foreach (var table in new[] { "ElsysAccessLevelLinks", "ElsysCardLinks", "ElsysHolidayLinks", "ElsysTimeblockLinks", "ElsysDevices", "ElsysControllers" })
                migrationBuilder.DropTable(table);
        }
    }
}
