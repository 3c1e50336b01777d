/*
 * Records the entity model that the EF Core migration tooling compares with the current
 * RubezhContext model when it generates the next migration. The model has one device table and
 * three link tables. Each link row is keyed by an outer number plus a device serial number and
 * maps that pair to a required text InnerId. All entities are declared first and their
 * relationships afterwards, so every referenced type already exists in the builder when a
 * relationship names it.
 */
using dralaria.driver.rubezh_08.module.services.db;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace dralaria.driver.rubezh_08.data.migrations;

[DbContext(typeof(RubezhContext))]
internal class RubezhContextModelSnapshot : ModelSnapshot
{
    protected override void BuildModel(ModelBuilder modelBuilder)
    {
        modelBuilder.HasAnnotation("ProductVersion", "8.0.22");

        modelBuilder.Entity("dralaria.driver.rubezh_08.module.services.api.models.RubezhAccessLevelLink", b =>
            {
                b.Property<ushort>("OuterId")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("INTEGER");

                b.Property<ushort>("SerialNumber")
                    .HasColumnType("INTEGER");

                b.Property<string>("InnerId")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // The composite key lets the same OuterId repeat across devices: rows (5, 100) and
                // (5, 200) can coexist, but a second (5, 100) is rejected.
                b.HasKey("OuterId", "SerialNumber");

                // This index is not unique, so one InnerId may appear on several devices or under
                // several OuterIds; it speeds lookups from an InnerId back to its outer numbers.
                b.HasIndex("InnerId");

                // The key starts with OuterId, so this separate index serves lookups of all links
                // for one device by SerialNumber alone.
                b.HasIndex("SerialNumber");

                b.ToTable("RubezhAccessLevelLinks", t =>
                    {
                        // The database rejects an access-level link whose OuterId is 0 or greater
                        // than 250, for example 251.
                        t.HasCheckConstraint("CK_OuterId_Range", "[OuterId] >= 1 AND [OuterId] <= 250");
                    });
            });

        modelBuilder.Entity("dralaria.driver.rubezh_08.module.services.api.models.RubezhDevice", b =>
            {
                // SerialNumber is the device primary key that all three link tables reference
                // through their SerialNumber column.
                b.Property<ushort>("SerialNumber")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("INTEGER");

                b.Property<ushort>("LastEvent")
                    .HasColumnType("INTEGER");

                b.HasKey("SerialNumber");

                b.ToTable("RubezhDevices");
            });

        modelBuilder.Entity("dralaria.driver.rubezh_08.module.services.api.models.RubezhPersonLink", b =>
            {
                b.Property<ushort>("OuterId")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("INTEGER");

                b.Property<ushort>("SerialNumber")
                    .HasColumnType("INTEGER");

                b.Property<string>("InnerId")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.HasKey("OuterId", "SerialNumber");

                b.HasIndex("InnerId");

                b.HasIndex("SerialNumber");

                // Unlike the access-level and timezone tables, person links have no OuterId range
                // check, so values outside 1 to 250 are accepted here.
                b.ToTable("RubezhPersonLinks");
            });

        modelBuilder.Entity("dralaria.driver.rubezh_08.module.services.api.models.RubezhTimezoneLink", b =>
            {
                b.Property<ushort>("OuterId")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("INTEGER");

                b.Property<ushort>("SerialNumber")
                    .HasColumnType("INTEGER");

                b.Property<string>("InnerId")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.HasKey("OuterId", "SerialNumber");

                b.HasIndex("InnerId");

                b.HasIndex("SerialNumber");

                b.ToTable("RubezhTimezoneLinks", t =>
                    {
                        t.HasCheckConstraint("CK_OuterId_Range", "[OuterId] >= 1 AND [OuterId] <= 250");
                    });
            });

        modelBuilder.Entity("dralaria.driver.rubezh_08.module.services.api.models.RubezhAccessLevelLink", b =>
            {
                // Each access-level link must point to an existing device, and deleting a device
                // row also deletes its access-level links.
                b.HasOne("dralaria.driver.rubezh_08.module.services.api.models.RubezhDevice", "RubezhDevice")
                    .WithMany("AccessLevels")
                    .HasForeignKey("SerialNumber")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.Navigation("RubezhDevice");
            });

        modelBuilder.Entity("dralaria.driver.rubezh_08.module.services.api.models.RubezhPersonLink", b =>
            {
                b.HasOne("dralaria.driver.rubezh_08.module.services.api.models.RubezhDevice", "RubezhDevice")
                    .WithMany("People")
                    .HasForeignKey("SerialNumber")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.Navigation("RubezhDevice");
            });

        modelBuilder.Entity("dralaria.driver.rubezh_08.module.services.api.models.RubezhTimezoneLink", b =>
            {
                // This is the same required, cascading relationship as for access levels and
                // people, so removing a device clears all three link tables for that serial
                // number.
                b.HasOne("dralaria.driver.rubezh_08.module.services.api.models.RubezhDevice", "RubezhDevice")
                    .WithMany("Timezones")
                    .HasForeignKey("SerialNumber")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.Navigation("RubezhDevice");
            });

        // Declares the inverse collections, so a loaded device exposes its access-level, person
        // and timezone links matching the WithMany names above.
        modelBuilder.Entity("dralaria.driver.rubezh_08.module.services.api.models.RubezhDevice", b =>
            {
                b.Navigation("AccessLevels");
                b.Navigation("People");
                b.Navigation("Timezones");
            });
    }
}
