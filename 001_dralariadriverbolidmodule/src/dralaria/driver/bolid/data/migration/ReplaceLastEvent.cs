/*
 * Changes BolidDevices so the integer LastEvent column lives on as LastOffset and a required
 * LastDate column sits beside it. Down undoes both steps in reverse order.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace dralaria.driver.bolid.data.migration
{
    /// <inheritdoc />
    public partial class ReplaceLastEvent : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Renaming rather than dropping and re-adding keeps every stored value.
            migrationBuilder.RenameColumn(
                name: "LastEvent",
                table: "BolidDevices",
                newName: "LastOffset");

            // The column is non-nullable, so existing rows receive the minimum DateTime value.
            migrationBuilder.AddColumn<DateTime>(
                name: "LastDate",
                table: "BolidDevices",
                type: "TEXT",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping LastDate discards its values, while the rename back keeps the offsets.
            migrationBuilder.DropColumn(
                name: "LastDate",
                table: "BolidDevices");

            migrationBuilder.RenameColumn(
                name: "LastOffset",
                table: "BolidDevices",
                newName: "LastEvent");
        }
    }
}
