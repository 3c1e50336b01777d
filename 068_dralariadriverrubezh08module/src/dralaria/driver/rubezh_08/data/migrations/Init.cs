/*
 * Builds the SQLite schema for a device table and three link tables (access levels, people,
 * timezones), and describes the same model to EF Core. Each link row ties an OuterId to an InnerId
 * string for one device serial number. Up creates RubezhDevices first because every link table has
 * a cascading foreign key to it, then adds the indexes once all tables exist. Down drops the
 * tables in the reverse dependency order. BuildTargetModel restates the columns, keys, check
 * constraints and relationships that Up creates, so both descriptions must change together.
 */
#nullable disable
using dralaria.driver.rubezh_08.module.services.db;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace dralaria.driver.rubezh_08.data.migrations
{
    /// <inheritdoc />
    [DbContext(typeof(RubezhContext))]
    [Migration("20251222155337_Init")]
    public class Init : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // SerialNumber is the table's single primary key and carries the SQLite autoincrement
            // annotation, so SQLite can assign it when a row is inserted without one. LastEvent is
            // a plain required integer with no constraint.
            migrationBuilder.CreateTable(
                "RubezhDevices",
                table => new
                {
                    SerialNumber = table
                        .Column<ushort>("INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    LastEvent = table.Column<ushort>("INTEGER", nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_RubezhDevices", x => x.SerialNumber)
            );

            // The key is the pair (OuterId, SerialNumber), so an OuterId is unique only within one
            // device. For example, rows (5, 100) and (5, 200) can both exist, but a second (5,
            // 100) is rejected. InnerId is required but not unique, so several outer ids may map
            // to the same inner id.
            migrationBuilder.CreateTable(
                "RubezhAccessLevelLinks",
                table => new
                {
                    OuterId = table.Column<ushort>("INTEGER", nullable: false),
                    SerialNumber = table.Column<ushort>("INTEGER", nullable: false),
                    InnerId = table.Column<string>("TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_RubezhAccessLevelLinks", x => new { x.OuterId, x.SerialNumber });
                    // The database itself rejects OuterId values outside 1 to 250. Inserting
                    // OuterId 0 or 251 fails here, while 1 and 250 pass.
                    table.CheckConstraint("CK_OuterId_Range", "[OuterId] >= 1 AND [OuterId] <= 250");
                    // Deleting a device row removes all of its access-level links with it.
                    // Inserting a link whose SerialNumber has no device row fails.
                    table.ForeignKey(
                        "FK_RubezhAccessLevelLinks_RubezhDevices_SerialNumber",
                        x => x.SerialNumber,
                        "RubezhDevices",
                        "SerialNumber",
                        onDelete: ReferentialAction.Cascade
                    );
                });

            migrationBuilder.CreateTable(
                "RubezhPersonLinks",
                table => new
                {
                    OuterId = table.Column<ushort>("INTEGER", nullable: false),
                    SerialNumber = table.Column<ushort>("INTEGER", nullable: false),
                    InnerId = table.Column<string>("TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // This table gets no OuterId range check, so person links accept any OuterId
                    // value the column type allows.
                    table.PrimaryKey("PK_RubezhPersonLinks", x => new { x.OuterId, x.SerialNumber });
                    // Person links are removed together with their device, the same as the other
                    // two link tables.
                    table.ForeignKey(
                        "FK_RubezhPersonLinks_RubezhDevices_SerialNumber",
                        x => x.SerialNumber,
                        "RubezhDevices",
                        "SerialNumber",
                        onDelete: ReferentialAction.Cascade
                    );
                });

            migrationBuilder.CreateTable(
                "RubezhTimezoneLinks",
                table => new
                {
                    OuterId = table.Column<ushort>("INTEGER", nullable: false),
                    SerialNumber = table.Column<ushort>("INTEGER", nullable: false),
                    InnerId = table.Column<string>("TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Timezone links use the same per-device composite key as the other link
                    // tables.
                    table.PrimaryKey("PK_RubezhTimezoneLinks", x => new { x.OuterId, x.SerialNumber });
                    // This is the same 1 to 250 OuterId range as the access-level table. The name
                    // CK_OuterId_Range is reused, which the model side repeats for this table as
                    // well.
                    table.CheckConstraint("CK_OuterId_Range", "[OuterId] >= 1 AND [OuterId] <= 250");
                    // Deleting a device cascades to its timezone links.
                    table.ForeignKey(
                        "FK_RubezhTimezoneLinks_RubezhDevices_SerialNumber",
                        x => x.SerialNumber,
                        "RubezhDevices",
                        "SerialNumber",
                        onDelete: ReferentialAction.Cascade
                    );
                });

            // The InnerId index serves lookups that go from an inner id back to its outer ids and
            // devices. The primary key does not help with these, because it starts with OuterId.
            migrationBuilder.CreateIndex(
                "IX_RubezhAccessLevelLinks_InnerId",
                "RubezhAccessLevelLinks",
                "InnerId"
            );

            // The composite key leads with OuterId, so it cannot serve queries or cascade deletes
            // that filter by SerialNumber alone. This separate index covers that case for each
            // link table.
            migrationBuilder.CreateIndex(
                "IX_RubezhAccessLevelLinks_SerialNumber",
                "RubezhAccessLevelLinks",
                "SerialNumber"
            );

            // The person-link table gets the same pair of indexes, one on InnerId and one on
            // SerialNumber.
            migrationBuilder.CreateIndex(
                "IX_RubezhPersonLinks_InnerId",
                "RubezhPersonLinks",
                "InnerId"
            );

            // This index supports per-device reads and the cascade from RubezhDevices for person
            // links.
            migrationBuilder.CreateIndex(
                "IX_RubezhPersonLinks_SerialNumber",
                "RubezhPersonLinks",
                "SerialNumber"
            );

            // The timezone-link table gets the same pair of indexes.
            migrationBuilder.CreateIndex(
                "IX_RubezhTimezoneLinks_InnerId",
                "RubezhTimezoneLinks",
                "InnerId"
            );

            // This is the SerialNumber index for timezone links, matching the other two tables.
            migrationBuilder.CreateIndex(
                "IX_RubezhTimezoneLinks_SerialNumber",
                "RubezhTimezoneLinks",
                "SerialNumber"
            );
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The link tables are dropped before RubezhDevices so that no remaining table still
            // holds a foreign key to a dropped table.
            migrationBuilder.DropTable("RubezhAccessLevelLinks");

            migrationBuilder.DropTable("RubezhPersonLinks");

            migrationBuilder.DropTable("RubezhTimezoneLinks");

            // RubezhDevices goes last because it is the parent table of all three link tables.
            migrationBuilder.DropTable("RubezhDevices");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // This records the EF Core version that produced this model description. It does not
            // affect the schema.
            modelBuilder.HasAnnotation("ProductVersion", "8.0.22");

            // Entities are referred to by full type-name strings rather than CLR types, so this
            // model description does not depend on the current shape of the entity classes.
            modelBuilder.Entity(
                "dralaria.driver.rubezh_08.module.services.api.models.RubezhAccessLevelLink",
                b =>
                {
                    b.Property<ushort>("OuterId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<ushort>("SerialNumber").HasColumnType("INTEGER");

                    b.Property<string>("InnerId").IsRequired().HasColumnType("TEXT");

                    // This key must match the primary keys created in Up, here
                    // PK_RubezhAccessLevelLinks on (OuterId, SerialNumber).
                    b.HasKey("OuterId", "SerialNumber");

                    b.HasIndex("InnerId");

                    b.HasIndex("SerialNumber");

                    b.ToTable(
                        "RubezhAccessLevelLinks",
                        t =>
                        {
                            // This repeats the check constraint from Up. If it were removed here
                            // while still present in Up, the two descriptions of the schema would
                            // disagree.
                            t.HasCheckConstraint("CK_OuterId_Range", "[OuterId] >= 1 AND [OuterId] <= 250");
                        }
                    );
                }
            );

            modelBuilder.Entity(
                "dralaria.driver.rubezh_08.module.services.api.models.RubezhDevice",
                b =>
                {
                    // The device key is marked as generated on add, in line with the autoincrement
                    // annotation in Up.
                    b.Property<ushort>("SerialNumber")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<ushort>("LastEvent").HasColumnType("INTEGER");

                    b.HasKey("SerialNumber");

                    b.ToTable("RubezhDevices");
                }
            );

            modelBuilder.Entity(
                "dralaria.driver.rubezh_08.module.services.api.models.RubezhPersonLink",
                b =>
                {
                    b.Property<ushort>("OuterId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<ushort>("SerialNumber").HasColumnType("INTEGER");

                    b.Property<string>("InnerId").IsRequired().HasColumnType("TEXT");

                    b.HasKey("OuterId", "SerialNumber");

                    b.HasIndex("InnerId");

                    b.HasIndex("SerialNumber");

                    // No check constraint is declared for person links, which matches the table
                    // created in Up.
                    b.ToTable("RubezhPersonLinks");
                }
            );

            modelBuilder.Entity(
                "dralaria.driver.rubezh_08.module.services.api.models.RubezhTimezoneLink",
                b =>
                {
                    b.Property<ushort>("OuterId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<ushort>("SerialNumber").HasColumnType("INTEGER");

                    b.Property<string>("InnerId").IsRequired().HasColumnType("TEXT");

                    b.HasKey("OuterId", "SerialNumber");

                    b.HasIndex("InnerId");

                    b.HasIndex("SerialNumber");

                    b.ToTable(
                        "RubezhTimezoneLinks",
                        t =>
                        {
                            // This declares the timezone table's OuterId range check to match the
                            // constraint that Up creates.
                            t.HasCheckConstraint("CK_OuterId_Range", "[OuterId] >= 1 AND [OuterId] <= 250");
                        }
                    );
                }
            );

            // Relationships are configured in a second pass, after every entity above has been
            // declared. This lets each HasOne name the device entity by string.
            modelBuilder.Entity(
                "dralaria.driver.rubezh_08.module.services.api.models.RubezhAccessLevelLink",
                b =>
                {
                    // Each access-level link must reference a device through SerialNumber and is
                    // deleted with it. On the device side, the links are exposed as the
                    // AccessLevels collection.
                    b.HasOne("dralaria.driver.rubezh_08.module.services.api.models.RubezhDevice", "RubezhDevice")
                        .WithMany("AccessLevels")
                        .HasForeignKey("SerialNumber")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("RubezhDevice");
                }
            );

            modelBuilder.Entity(
                "dralaria.driver.rubezh_08.module.services.api.models.RubezhPersonLink",
                b =>
                {
                    // Person links follow the same required, cascading relationship, and the
                    // device exposes them as People.
                    b.HasOne("dralaria.driver.rubezh_08.module.services.api.models.RubezhDevice", "RubezhDevice")
                        .WithMany("People")
                        .HasForeignKey("SerialNumber")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("RubezhDevice");
                }
            );

            modelBuilder.Entity(
                "dralaria.driver.rubezh_08.module.services.api.models.RubezhTimezoneLink",
                b =>
                {
                    // Timezone links do the same, and the device exposes them as Timezones.
                    b.HasOne("dralaria.driver.rubezh_08.module.services.api.models.RubezhDevice", "RubezhDevice")
                        .WithMany("Timezones")
                        .HasForeignKey("SerialNumber")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("RubezhDevice");
                }
            );

            // These three collection names must match the WithMany names above, or the model would
            // describe unrelated navigations.
            modelBuilder.Entity(
                "dralaria.driver.rubezh_08.module.services.api.models.RubezhDevice",
                b =>
                {
                    b.Navigation("AccessLevels");

                    b.Navigation("People");

                    b.Navigation("Timezones");
                }
            );
#pragma warning restore 612, 618
        }
    }
}
