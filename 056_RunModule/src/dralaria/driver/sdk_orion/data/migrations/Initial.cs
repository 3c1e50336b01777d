/*
 * Creates and removes the SQLite schema that records devices, each keyed by a Guid and holding an
 * IP address, along with three link tables that tie an integer local id to a string id under one
 * device. Up creates the device table first, then the three link tables that reference it, then
 * the indexes. Down drops the tables in reverse so no foreign key is left pointing at a dropped
 * table. BuildTargetModel describes the same shape as an EF Core model, which EF compares against
 * the current model when it scaffolds the next migration.
 */
using System;
using dralaria.driver.sdk_orion.module.service;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace dralaria.driver.sdk_orion.data.migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to OrionContext, and the Migration attribute
    /// gives the id EF records in its history table once Up has run, so the migration is not
    /// applied a second time.
    /// </summary>
    [DbContext(typeof(OrionContext))]
    [Migration("20251031114125_Initial")]
    public class Initial : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This table has to exist before any link table, because each link table's foreign key
            // names OrionDevices as its principal table.
            migrationBuilder.CreateTable(
                name: "OrionDevices",
                columns: table => new
                {
                    OrionDeviceId = table.Column<Guid>(type: "TEXT", nullable: false),
                    IpAddress = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // The Guid key is stored as TEXT on SQLite, so lookups and joins on
                    // OrionDeviceId compare strings.
                    table.PrimaryKey("PK_OrionDevices", x => x.OrionDeviceId);
                });

            // All three link tables have the same shape: an autoincrement OuterId, a required
            // InnerId string, and a required OrionDeviceId that points to the owning device.
            migrationBuilder.CreateTable(
                name: "OrionAccessLevelLinks",
                columns: table => new
                {
                    OuterId = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    InnerId = table.Column<string>(type: "TEXT", nullable: false),
                    OrionDeviceId = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // OuterId alone is the key, so nothing stops two rows with the same InnerId
                    // and OrionDeviceId; the pair is not unique at the database level.
                    table.PrimaryKey("PK_OrionAccessLevelLinks", x => x.OuterId);
                    // With cascade delete, deleting a device row also deletes every access level
                    // link that names it, so removing a device needs no separate cleanup of these
                    // rows.
                    table.ForeignKey(
                        name: "FK_OrionAccessLevelLinks_OrionDevices_OrionDeviceId",
                        column: x => x.OrionDeviceId,
                        principalTable: "OrionDevices",
                        principalColumn: "OrionDeviceId",
                        onDelete: ReferentialAction.Cascade);
                });

            // Same layout and cascade rule as the access level links, but for the People
            // collection of a device.
            migrationBuilder.CreateTable(
                name: "OrionPersonLinks",
                columns: table => new
                {
                    OuterId = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    InnerId = table.Column<string>(type: "TEXT", nullable: false),
                    OrionDeviceId = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OrionPersonLinks", x => x.OuterId);
                    table.ForeignKey(
                        name: "FK_OrionPersonLinks_OrionDevices_OrionDeviceId",
                        column: x => x.OrionDeviceId,
                        principalTable: "OrionDevices",
                        principalColumn: "OrionDeviceId",
                        onDelete: ReferentialAction.Cascade);
                });

            // Same layout and cascade rule again, for the Timezones collection of a device.
            migrationBuilder.CreateTable(
                name: "OrionTimezoneLinks",
                columns: table => new
                {
                    OuterId = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    InnerId = table.Column<string>(type: "TEXT", nullable: false),
                    OrionDeviceId = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OrionTimezoneLinks", x => x.OuterId);
                    table.ForeignKey(
                        name: "FK_OrionTimezoneLinks_OrionDevices_OrionDeviceId",
                        column: x => x.OrionDeviceId,
                        principalTable: "OrionDevices",
                        principalColumn: "OrionDeviceId",
                        onDelete: ReferentialAction.Cascade);
                });

            // The InnerId indexes are plain, not unique, so they speed up lookups by InnerId but
            // allow the same InnerId under several devices or several times under one device.
            migrationBuilder.CreateIndex(
                name: "IX_OrionAccessLevelLinks_InnerId",
                table: "OrionAccessLevelLinks",
                column: "InnerId");

            // Indexing the foreign key keeps loading a device's links, and cascading a device
            // delete, from scanning the whole link table.
            migrationBuilder.CreateIndex(
                name: "IX_OrionAccessLevelLinks_OrionDeviceId",
                table: "OrionAccessLevelLinks",
                column: "OrionDeviceId");

            migrationBuilder.CreateIndex(
                name: "IX_OrionPersonLinks_InnerId",
                table: "OrionPersonLinks",
                column: "InnerId");

            migrationBuilder.CreateIndex(
                name: "IX_OrionPersonLinks_OrionDeviceId",
                table: "OrionPersonLinks",
                column: "OrionDeviceId");

            migrationBuilder.CreateIndex(
                name: "IX_OrionTimezoneLinks_InnerId",
                table: "OrionTimezoneLinks",
                column: "InnerId");

            migrationBuilder.CreateIndex(
                name: "IX_OrionTimezoneLinks_OrionDeviceId",
                table: "OrionTimezoneLinks",
                column: "OrionDeviceId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The link tables are dropped before OrionDevices because each holds a foreign key to
            // it; dropping the devices first could fail or leave the links pointing at nothing.
            migrationBuilder.DropTable(
                name: "OrionAccessLevelLinks");

            migrationBuilder.DropTable(
                name: "OrionPersonLinks");

            migrationBuilder.DropTable(
                name: "OrionTimezoneLinks");

            // Dropping this table last returns the database to having none of the tables this
            // migration created.
            migrationBuilder.DropTable(
                name: "OrionDevices");
        }

        /// <summary>
        /// This snapshot has to match what Up builds: the same tables, columns, keys, indexes and
        /// relationships, with entity types named by full type name strings rather than by CLR
        /// types.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.21");

            // Properties, key, indexes and table for each entity come first; the relationships are
            // declared in the later blocks for the same entity names.
            modelBuilder.Entity("dralaria.driver.sdk_orion.module.models.OrionAccessLevelLink", b =>
                {
                    // ValueGeneratedOnAdd on an integer key means the database assigns OuterId on
                    // insert, which matches the Sqlite:Autoincrement annotation in Up.
                    b.Property<int>("OuterId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("InnerId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // OrionDeviceId has no IsRequired call here; a non-nullable Guid is required
                    // anyway, and the relationship below also marks it required.
                    b.Property<Guid>("OrionDeviceId")
                        .HasColumnType("TEXT");

                    b.HasKey("OuterId");

                    b.HasIndex("InnerId");

                    b.HasIndex("OrionDeviceId");

                    b.ToTable("OrionAccessLevelLinks");
                });

            modelBuilder.Entity("dralaria.driver.sdk_orion.module.models.OrionDevice", b =>
                {
                    // ValueGeneratedOnAdd on a Guid key lets EF create the Guid on the client when
                    // a new device is added with an empty id, so the database does not supply it.
                    b.Property<Guid>("OrionDeviceId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("IpAddress")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("OrionDeviceId");

                    b.ToTable("OrionDevices");
                });

            modelBuilder.Entity("dralaria.driver.sdk_orion.module.models.OrionPersonLink", b =>
                {
                    b.Property<int>("OuterId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("InnerId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<Guid>("OrionDeviceId")
                        .HasColumnType("TEXT");

                    b.HasKey("OuterId");

                    b.HasIndex("InnerId");

                    b.HasIndex("OrionDeviceId");

                    b.ToTable("OrionPersonLinks");
                });

            modelBuilder.Entity("dralaria.driver.sdk_orion.module.models.OrionTimezoneLink", b =>
                {
                    b.Property<int>("OuterId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("InnerId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<Guid>("OrionDeviceId")
                        .HasColumnType("TEXT");

                    b.HasKey("OuterId");

                    b.HasIndex("InnerId");

                    b.HasIndex("OrionDeviceId");

                    b.ToTable("OrionTimezoneLinks");
                });

            // OrionDevice is the navigation on the link side and AccessLevels is the collection on
            // the device side; together they form the one-to-many relationship whose cascade
            // matches the foreign key in Up.
            modelBuilder.Entity("dralaria.driver.sdk_orion.module.models.OrionAccessLevelLink", b =>
                {
                    b.HasOne("dralaria.driver.sdk_orion.module.models.OrionDevice", "OrionDevice")
                        .WithMany("AccessLevels")
                        .HasForeignKey("OrionDeviceId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Each link exposes its device as a navigation, so code can reach the device's
                    // IpAddress from a link without a separate query by OrionDeviceId.
                    b.Navigation("OrionDevice");
                });

            modelBuilder.Entity("dralaria.driver.sdk_orion.module.models.OrionPersonLink", b =>
                {
                    b.HasOne("dralaria.driver.sdk_orion.module.models.OrionDevice", "OrionDevice")
                        .WithMany("People")
                        .HasForeignKey("OrionDeviceId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("OrionDevice");
                });

            modelBuilder.Entity("dralaria.driver.sdk_orion.module.models.OrionTimezoneLink", b =>
                {
                    b.HasOne("dralaria.driver.sdk_orion.module.models.OrionDevice", "OrionDevice")
                        .WithMany("Timezones")
                        .HasForeignKey("OrionDeviceId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("OrionDevice");
                });

            // A device holds three navigation collections, AccessLevels, People and Timezones, one
            // for each link table, and each is filled from the rows that carry its OrionDeviceId.
            modelBuilder.Entity("dralaria.driver.sdk_orion.module.models.OrionDevice", b =>
                {
                    b.Navigation("AccessLevels");

                    b.Navigation("People");

                    b.Navigation("Timezones");
                });
#pragma warning restore 612, 618
        }
    }
}
