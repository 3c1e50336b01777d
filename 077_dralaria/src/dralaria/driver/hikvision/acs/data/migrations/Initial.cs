/*
 * Builds and tears down the schema for devices and the link tables that hang off them, using TEXT
 * and INTEGER column types. Up creates Devices first, then three child tables whose SerialNumber
 * column is a foreign key to Devices with cascade delete, then indexes SerialNumber in each child.
 * Down drops the children before Devices, so the order of creation is reversed.
 */
#nullable disable

namespace dralaria.driver.hikvision.acs.data.migrations
{
    /// <inheritdoc />
    public partial class Initial : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Devices is created first because every later table holds a foreign key into it.
            migrationBuilder.CreateTable(
                name: "Devices",
                columns: table => new
                {
                    SerialNumber = table.Column<string>(type: "TEXT", nullable: false),
                    LastId = table.Column<int>(type: "INTEGER", nullable: false),
                },
                constraints: table =>
                {
                    // SerialNumber alone is the key, so each device has one row and one LastId
                    // value.
                    table.PrimaryKey("PK_Devices", x => x.SerialNumber);
                });

            migrationBuilder.CreateTable(
                name: "FacePictureLibraries",
                columns: table => new
                {
                    Id = table.Column<string>(type: "TEXT", nullable: false),
                    Type = table.Column<int>(type: "INTEGER", nullable: false),
                    SerialNumber = table.Column<string>(type: "TEXT", nullable: false),
                },
                constraints: table =>
                {
                    // The key combines Id, Type and SerialNumber, so one Id can appear once per
                    // type per device: Id "1" with Type 0 and Type 1 on the same device gives two
                    // rows.
                    table.PrimaryKey("PK_FacePictureLibraries", x => new
                    {
                        x.Id, x.Type, x.SerialNumber,
                    });
                    // Deleting a device row also deletes its FacePictureLibraries rows.
                    table.ForeignKey("FK_FacePictureLibraries_Devices_SerialNumber", x => x.SerialNumber, "Devices",
                        "SerialNumber", onDelete: Microsoft.EntityFrameworkCore.Migrations.ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "PeopleLinks",
                columns: table => new
                {
                    OuterId = table.Column<string>(type: "TEXT", nullable: false),
                    SerialNumber = table.Column<string>(type: "TEXT", nullable: false),
                    InnerId = table.Column<string>(type: "TEXT", nullable: false),
                },
                constraints: table =>
                {
                    // Keying on OuterId and SerialNumber lets each OuterId map to one InnerId per
                    // device; the same OuterId on two devices gives two rows.
                    table.PrimaryKey("PK_PeopleLinks", x => new
                    {
                        x.OuterId, x.SerialNumber,
                    });
                    table.ForeignKey("FK_PeopleLinks_Devices_SerialNumber", x => x.SerialNumber, "Devices",
                        "SerialNumber", onDelete: Microsoft.EntityFrameworkCore.Migrations.ReferentialAction.Cascade);
                });

            // Same shape as PeopleLinks, except that OuterId is an unsigned integer stored in an
            // INTEGER column.
            migrationBuilder.CreateTable(
                name: "TimeZoneLinks",
                columns: table => new
                {
                    OuterId = table.Column<uint>(type: "INTEGER", nullable: false),
                    SerialNumber = table.Column<string>(type: "TEXT", nullable: false),
                    InnerId = table.Column<string>(type: "TEXT", nullable: false),
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TimeZoneLinks", x => new
                    {
                        x.OuterId, x.SerialNumber,
                    });
                    // Deleting a device also deletes its TimeZoneLinks rows.
                    table.ForeignKey("FK_TimeZoneLinks_Devices_SerialNumber", x => x.SerialNumber, "Devices",
                        "SerialNumber", onDelete: Microsoft.EntityFrameworkCore.Migrations.ReferentialAction.Cascade);
                });

            // SerialNumber is the last column of this table's key, so this index serves lookups
            // and cascade deletes by device alone.
            migrationBuilder.CreateIndex(
                name: "IX_FacePictureLibraries_SerialNumber",
                table: "FacePictureLibraries",
                column: "SerialNumber");

            // SerialNumber is not the leading key column here, so this separate index covers
            // queries by device.
            migrationBuilder.CreateIndex(
                name: "IX_PeopleLinks_SerialNumber",
                table: "PeopleLinks",
                column: "SerialNumber");

            migrationBuilder.CreateIndex(
                name: "IX_TimeZoneLinks_SerialNumber",
                table: "TimeZoneLinks",
                column: "SerialNumber");
        }

        /// <inheritdoc />
        protected override void Down(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Child tables are dropped before Devices so that no dropped table is still the target
            // of a foreign key.
            migrationBuilder.DropTable(name: "FacePictureLibraries");

            migrationBuilder.DropTable(name: "PeopleLinks");

            migrationBuilder.DropTable(name: "TimeZoneLinks");

            // Devices goes last, once no table references it.
            migrationBuilder.DropTable(name: "Devices");
        }
    }
}
