/*
 * Creates the database schema for a root system table and four link tables, and removes it again.
 * Each link row pairs a text InnerId with an integer OuterId under one SystemUid. Up creates the
 * root table before the link tables because each link table's foreign key references it. It then
 * adds two unique composite indexes per link table. Down drops the link tables before the root
 * table, reversing that dependency order.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace dralaria.driver.bastion3.Migrations
{
    /// <inheritdoc />
    public partial class InitialBastion3 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The root table is keyed by the text Uid, so every link row's SystemUid must match
            // one of these keys. LastEventIndex is a 64-bit long stored in an INTEGER column, and
            // the Guid is stored as TEXT.
            migrationBuilder.CreateTable(
                name: "Bastion3System",
                columns: table => new
                {
                    Uid = table.Column<string>(type: "TEXT", nullable: false),
                    Guid = table.Column<Guid>(type: "TEXT", nullable: false),
                    LastEventIndex = table.Column<long>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Bastion3System", x => x.Uid);
                });

            // All four link tables share the same columns, key and foreign key. A change to one
            // shape usually has to be repeated in the other three and in the model snapshot.
            migrationBuilder.CreateTable(
                name: "BastionAccessLevelLinks",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    InnerId = table.Column<string>(type: "TEXT", nullable: false),
                    OuterId = table.Column<int>(type: "INTEGER", nullable: false),
                    SystemUid = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // The Guid Id is the only primary key. Uniqueness of the InnerId and OuterId
                    // values is enforced separately by the indexes created further down.
                    table.PrimaryKey("PK_BastionAccessLevelLinks", x => x.Id);
                    // SystemUid is non-nullable, so each link row belongs to exactly one root row.
                    // Cascade means that deleting that root row deletes its link rows as well,
                    // instead of the delete being blocked.
                    table.ForeignKey(
                        name: "FK_BastionAccessLevelLinks_Bastion3System_SystemUid",
                        column: x => x.SystemUid,
                        principalTable: "Bastion3System",
                        principalColumn: "Uid",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "BastionCardLinks",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    InnerId = table.Column<string>(type: "TEXT", nullable: false),
                    OuterId = table.Column<int>(type: "INTEGER", nullable: false),
                    SystemUid = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_BastionCardLinks", x => x.Id);
                    // The cascade works as for access-level links: deleting a root row removes its
                    // card link rows.
                    table.ForeignKey(
                        name: "FK_BastionCardLinks_Bastion3System_SystemUid",
                        column: x => x.SystemUid,
                        principalTable: "Bastion3System",
                        principalColumn: "Uid",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "BastionPassLinks",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    InnerId = table.Column<string>(type: "TEXT", nullable: false),
                    OuterId = table.Column<int>(type: "INTEGER", nullable: false),
                    SystemUid = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_BastionPassLinks", x => x.Id);
                    // The cascade works as for access-level links: deleting a root row removes its
                    // pass link rows.
                    table.ForeignKey(
                        name: "FK_BastionPassLinks_Bastion3System_SystemUid",
                        column: x => x.SystemUid,
                        principalTable: "Bastion3System",
                        principalColumn: "Uid",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "BastionPersonLinks",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    InnerId = table.Column<string>(type: "TEXT", nullable: false),
                    OuterId = table.Column<int>(type: "INTEGER", nullable: false),
                    SystemUid = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_BastionPersonLinks", x => x.Id);
                    // The cascade works as for access-level links: deleting a root row removes its
                    // person link rows.
                    table.ForeignKey(
                        name: "FK_BastionPersonLinks_Bastion3System_SystemUid",
                        column: x => x.SystemUid,
                        principalTable: "Bastion3System",
                        principalColumn: "Uid",
                        onDelete: ReferentialAction.Cascade);
                });

            // Together with the OuterId index below, this makes the mapping one-to-one within a
            // single system. For example, if a row (S1, "a", 5) exists, inserting (S1, "a", 6)
            // fails on this index and (S1, "b", 5) fails on the next one. (S2, "a", 5) is accepted
            // because SystemUid leads both keys.
            migrationBuilder.CreateIndex(
                name: "IX_BastionAccessLevelLinks_SystemUid_InnerId",
                table: "BastionAccessLevelLinks",
                columns: new[] { "SystemUid", "InnerId" },
                unique: true);

            // This is the reverse direction of the same rule: one OuterId per system may map to
            // only one InnerId. Leading with SystemUid also lets lookups filtered by system use
            // the index.
            migrationBuilder.CreateIndex(
                name: "IX_BastionAccessLevelLinks_SystemUid_OuterId",
                table: "BastionAccessLevelLinks",
                columns: new[] { "SystemUid", "OuterId" },
                unique: true);

            // Card links follow the same one-to-one rule per system as access-level links.
            migrationBuilder.CreateIndex(
                name: "IX_BastionCardLinks_SystemUid_InnerId",
                table: "BastionCardLinks",
                columns: new[] { "SystemUid", "InnerId" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_BastionCardLinks_SystemUid_OuterId",
                table: "BastionCardLinks",
                columns: new[] { "SystemUid", "OuterId" },
                unique: true);

            // Pass links follow the same one-to-one rule per system.
            migrationBuilder.CreateIndex(
                name: "IX_BastionPassLinks_SystemUid_InnerId",
                table: "BastionPassLinks",
                columns: new[] { "SystemUid", "InnerId" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_BastionPassLinks_SystemUid_OuterId",
                table: "BastionPassLinks",
                columns: new[] { "SystemUid", "OuterId" },
                unique: true);

            // Person links follow the same one-to-one rule per system.
            migrationBuilder.CreateIndex(
                name: "IX_BastionPersonLinks_SystemUid_InnerId",
                table: "BastionPersonLinks",
                columns: new[] { "SystemUid", "InnerId" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_BastionPersonLinks_SystemUid_OuterId",
                table: "BastionPersonLinks",
                columns: new[] { "SystemUid", "OuterId" },
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The link tables are dropped first, since they hold foreign keys into Bastion3System.
            // Dropping them also removes their indexes.
            migrationBuilder.DropTable(
                name: "BastionAccessLevelLinks");

            migrationBuilder.DropTable(
                name: "BastionCardLinks");

            migrationBuilder.DropTable(
                name: "BastionPassLinks");

            migrationBuilder.DropTable(
                name: "BastionPersonLinks");

            // The root table goes last, once no foreign key refers to it any more.
            migrationBuilder.DropTable(
                name: "Bastion3System");
        }
    }
}
