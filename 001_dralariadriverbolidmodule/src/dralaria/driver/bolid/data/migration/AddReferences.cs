/*
 * Moves the three link tables from a single-column key to a key made of the identifier plus the
 * owning device, and Down moves them back. Up renames BolidId to OuterId and IntellectId to
 * InnerId, adds a BolidDeviceId column, and fills it from the device with the lowest rowid. It
 * then adds the keys, the indexes and the cascading foreign keys in that order, because each step
 * needs the columns or data the one before it leaves. Down reverses these steps, first deleting
 * the rows that would share a key once the device column is gone. Address on BolidDevices becomes
 * required in Up and nullable again in Down.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace dralaria.driver.bolid.data.migration
{
    /// <inheritdoc />
    public partial class AddReferences : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The old single-column keys are dropped before any column changes, because InnerId
            // keeps its data but stops being the key on its own, and the new key names a column
            // that does not exist yet.
            migrationBuilder.DropPrimaryKey(
                name: "PK_BolidTimeZoneLinks",
                table: "BolidTimeZoneLinks");

            migrationBuilder.DropPrimaryKey(
                name: "PK_BolidPersonLinks",
                table: "BolidPersonLinks");

            migrationBuilder.DropPrimaryKey(
                name: "PK_BolidAccessLevelLinks",
                table: "BolidAccessLevelLinks");

            // Renaming keeps each row's values, so OuterId holds what BolidId held in all three
            // tables.
            migrationBuilder.RenameColumn(
                name: "BolidId",
                table: "BolidTimeZoneLinks",
                newName: "OuterId");

            // IntellectId becomes InnerId, so this system's identifiers stay in their own column.
            migrationBuilder.RenameColumn(
                name: "IntellectId",
                table: "BolidTimeZoneLinks",
                newName: "InnerId");

            migrationBuilder.RenameColumn(
                name: "BolidId",
                table: "BolidPersonLinks",
                newName: "OuterId");

            migrationBuilder.RenameColumn(
                name: "IntellectId",
                table: "BolidPersonLinks",
                newName: "InnerId");

            migrationBuilder.RenameColumn(
                name: "BolidId",
                table: "BolidAccessLevelLinks",
                newName: "OuterId");

            migrationBuilder.RenameColumn(
                name: "IntellectId",
                table: "BolidAccessLevelLinks",
                newName: "InnerId");

            // Existing rows get an empty device first and then the first device below, as the old
            // links name none and the foreign key added last needs one.
            migrationBuilder.AddColumn<Guid>(
                name: "BolidDeviceId",
                table: "BolidTimeZoneLinks",
                type: "TEXT",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            migrationBuilder.AddColumn<Guid>(
                name: "BolidDeviceId",
                table: "BolidPersonLinks",
                type: "TEXT",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            // Address becomes NOT NULL here, and the given defaultValue is what the column takes
            // when an insert supplies no value.
            migrationBuilder.AlterColumn<string>(
                name: "Address",
                table: "BolidDevices",
                type: "TEXT",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "TEXT",
                oldNullable: true);

            // The access-level table gets its device column after the Address change; the order
            // does not matter, as no table references another yet.
            migrationBuilder.AddColumn<Guid>(
                name: "BolidDeviceId",
                table: "BolidAccessLevelLinks",
                type: "TEXT",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            // Each UPDATE copies the key of the device with the lowest rowid into every link row.
            // With devices D1 (rowid 1) and D2 (rowid 2) and links "a" and "b", both rows end up
            // on D1. This must run after AddColumn and before the key and foreign key are added,
            // since both depend on what the column holds.
            migrationBuilder.Sql("UPDATE \"BolidTimeZoneLinks\" SET \"BolidDeviceId\" = (SELECT \"BolidDeviceId\" FROM \"BolidDevices\" ORDER BY rowid LIMIT 1);");
            // The same assignment applies to person links, so every person link starts out owned
            // by that one device.
            migrationBuilder.Sql("UPDATE \"BolidPersonLinks\" SET \"BolidDeviceId\" = (SELECT \"BolidDeviceId\" FROM \"BolidDevices\" ORDER BY rowid LIMIT 1);");
            // As in the two statements above, the subquery is not tied to the row being updated,
            // so every row receives the same device.
            migrationBuilder.Sql("UPDATE \"BolidAccessLevelLinks\" SET \"BolidDeviceId\" = (SELECT \"BolidDeviceId\" FROM \"BolidDevices\" ORDER BY rowid LIMIT 1);");

            // InnerId, this system's identifier, and the owning device are now the key, so each of
            // this system's identifiers maps to at most one row per table and device.
            migrationBuilder.AddPrimaryKey(
                name: "PK_BolidTimeZoneLinks",
                table: "BolidTimeZoneLinks",
                columns: new[] { "InnerId", "BolidDeviceId" });

            // InnerId was unique on its own before, so pairing it with one shared device cannot
            // create duplicates: (a, D1) and (b, D1) stay distinct.
            migrationBuilder.AddPrimaryKey(
                name: "PK_BolidPersonLinks",
                table: "BolidPersonLinks",
                columns: new[] { "InnerId", "BolidDeviceId" });

            migrationBuilder.AddPrimaryKey(
                name: "PK_BolidAccessLevelLinks",
                table: "BolidAccessLevelLinks",
                columns: new[] { "InnerId", "BolidDeviceId" });

            // The key starts with InnerId, so finding all links of one device, as the cascade
            // delete does, needs this separate index on BolidDeviceId.
            migrationBuilder.CreateIndex(
                name: "IX_BolidTimeZoneLinks_BolidDeviceId",
                table: "BolidTimeZoneLinks",
                column: "BolidDeviceId");

            migrationBuilder.CreateIndex(
                name: "IX_BolidPersonLinks_BolidDeviceId",
                table: "BolidPersonLinks",
                column: "BolidDeviceId");

            migrationBuilder.CreateIndex(
                name: "IX_BolidAccessLevelLinks_BolidDeviceId",
                table: "BolidAccessLevelLinks",
                column: "BolidDeviceId");

            // Foreign keys come last, once every row names an existing device. With
            // ReferentialAction.Cascade, deleting a device row also deletes its access-level,
            // person and time-zone links.
            migrationBuilder.AddForeignKey(
                name: "FK_BolidAccessLevelLinks_BolidDevices_BolidDeviceId",
                table: "BolidAccessLevelLinks",
                column: "BolidDeviceId",
                principalTable: "BolidDevices",
                principalColumn: "BolidDeviceId",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_BolidPersonLinks_BolidDevices_BolidDeviceId",
                table: "BolidPersonLinks",
                column: "BolidDeviceId",
                principalTable: "BolidDevices",
                principalColumn: "BolidDeviceId",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_BolidTimeZoneLinks_BolidDevices_BolidDeviceId",
                table: "BolidTimeZoneLinks",
                column: "BolidDeviceId",
                principalTable: "BolidDevices",
                principalColumn: "BolidDeviceId",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down drops the foreign keys first, because the BolidDeviceId column they reference
            // is removed further down.
            migrationBuilder.DropForeignKey(
                name: "FK_BolidAccessLevelLinks_BolidDevices_BolidDeviceId",
                table: "BolidAccessLevelLinks");

            migrationBuilder.DropForeignKey(
                name: "FK_BolidPersonLinks_BolidDevices_BolidDeviceId",
                table: "BolidPersonLinks");

            migrationBuilder.DropForeignKey(
                name: "FK_BolidTimeZoneLinks_BolidDevices_BolidDeviceId",
                table: "BolidTimeZoneLinks");

            // Each table's composite key and device index are dropped before duplicate rows are
            // deleted and the device column is dropped, because both cover that column.
            migrationBuilder.DropPrimaryKey(
                name: "PK_BolidTimeZoneLinks",
                table: "BolidTimeZoneLinks");

            migrationBuilder.DropIndex(
                name: "IX_BolidTimeZoneLinks_BolidDeviceId",
                table: "BolidTimeZoneLinks");

            migrationBuilder.DropPrimaryKey(
                name: "PK_BolidPersonLinks",
                table: "BolidPersonLinks");

            migrationBuilder.DropIndex(
                name: "IX_BolidPersonLinks_BolidDeviceId",
                table: "BolidPersonLinks");

            migrationBuilder.DropPrimaryKey(
                name: "PK_BolidAccessLevelLinks",
                table: "BolidAccessLevelLinks");

            migrationBuilder.DropIndex(
                name: "IX_BolidAccessLevelLinks_BolidDeviceId",
                table: "BolidAccessLevelLinks");

            // The old key has no device, so of the links one identifier has on several devices only
            // the first stays.
            migrationBuilder.Sql("DELETE FROM \"BolidTimeZoneLinks\" WHERE rowid NOT IN (SELECT MIN(rowid) FROM \"BolidTimeZoneLinks\" GROUP BY \"InnerId\");");
            // For example, person "a" on D1 at rowid 4 and on D2 at rowid 9 leaves only the row at
            // rowid 4, together with its OuterId.
            migrationBuilder.Sql("DELETE FROM \"BolidPersonLinks\" WHERE rowid NOT IN (SELECT MIN(rowid) FROM \"BolidPersonLinks\" GROUP BY \"InnerId\");");
            migrationBuilder.Sql("DELETE FROM \"BolidAccessLevelLinks\" WHERE rowid NOT IN (SELECT MIN(rowid) FROM \"BolidAccessLevelLinks\" GROUP BY \"InnerId\");");

            // The owning device is dropped and InnerId, this system's identifier, becomes the old
            // key again.
            migrationBuilder.DropColumn(
                name: "BolidDeviceId",
                table: "BolidTimeZoneLinks");

            migrationBuilder.DropColumn(
                name: "BolidDeviceId",
                table: "BolidPersonLinks");

            migrationBuilder.DropColumn(
                name: "BolidDeviceId",
                table: "BolidAccessLevelLinks");

            // The renames run after the column drops and restore BolidId and IntellectId with
            // their values unchanged, so the keys added at the end can name IntellectId.
            migrationBuilder.RenameColumn(
                name: "OuterId",
                table: "BolidTimeZoneLinks",
                newName: "BolidId");

            migrationBuilder.RenameColumn(
                name: "InnerId",
                table: "BolidTimeZoneLinks",
                newName: "IntellectId");

            migrationBuilder.RenameColumn(
                name: "OuterId",
                table: "BolidPersonLinks",
                newName: "BolidId");

            migrationBuilder.RenameColumn(
                name: "InnerId",
                table: "BolidPersonLinks",
                newName: "IntellectId");

            migrationBuilder.RenameColumn(
                name: "OuterId",
                table: "BolidAccessLevelLinks",
                newName: "BolidId");

            migrationBuilder.RenameColumn(
                name: "InnerId",
                table: "BolidAccessLevelLinks",
                newName: "IntellectId");

            // Address may hold NULL again, and existing values are kept.
            migrationBuilder.AlterColumn<string>(
                name: "Address",
                table: "BolidDevices",
                type: "TEXT",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "TEXT");

            // IntellectId holds this system's identifiers again, one per row, so keys stay unique.
            migrationBuilder.AddPrimaryKey(
                name: "PK_BolidTimeZoneLinks",
                table: "BolidTimeZoneLinks",
                column: "IntellectId");

            migrationBuilder.AddPrimaryKey(
                name: "PK_BolidPersonLinks",
                table: "BolidPersonLinks",
                column: "IntellectId");

            migrationBuilder.AddPrimaryKey(
                name: "PK_BolidAccessLevelLinks",
                table: "BolidAccessLevelLinks",
                column: "IntellectId");
        }
    }
}
