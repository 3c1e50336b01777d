/*
 * Describes, for Entity Framework Core, the database model behind OrionContext. There is an
 * OrionDevice table keyed by a Guid with a required IpAddress, and three link tables for access
 * levels, persons and timezones. Each link row has an int OuterId key, a required text InnerId and
 * an OrionDeviceId that ties it to one device. BuildModel declares each entity's columns, keys,
 * indexes and table first, then each link's relationship, then the device's collection
 * navigations. EF Core's migration tools compare the current model with this snapshot to work out
 * the next migration, so an edit here changes what that migration contains.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using dralaria.driver.sdk_orion.module.service;

#nullable disable

namespace dralaria.driver.sdk_orion.data.migrations
{
    [DbContext(typeof(OrionContext))]
    partial class OrionContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder.HasAnnotation("ProductVersion", "8.0.21");
            modelBuilder.Entity("dralaria.driver.sdk_orion.module.models.OrionAccessLevelLink", b =>
                {
                    // OuterId is an INTEGER key whose value is generated when the row is added, so
                    // a new link row needs no id set beforehand.
                    b.Property<int>("OuterId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("InnerId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<Guid>("OrionDeviceId")
                        .HasColumnType("TEXT");

                    b.HasKey("OuterId");

                    // Neither index calls IsUnique, so the same InnerId may appear in several
                    // rows, for example once under each of two devices.
                    b.HasIndex("InnerId");

                    b.HasIndex("OrionDeviceId");

                    b.ToTable("OrionAccessLevelLinks");
                });

            modelBuilder.Entity("dralaria.driver.sdk_orion.module.models.OrionDevice", b =>
                {
                    // The device key is a Guid stored in a TEXT column, and its value is also
                    // generated on add.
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

            modelBuilder.Entity("dralaria.driver.sdk_orion.module.models.OrionAccessLevelLink", b =>
                {
                    // With cascade delete, removing an OrionDevice also removes its access level
                    // links. IsRequired means a link cannot exist without a device. The person and
                    // timezone links below follow the same rule.
                    b.HasOne("dralaria.driver.sdk_orion.module.models.OrionDevice", "OrionDevice")
                        .WithMany("AccessLevels")
                        .HasForeignKey("OrionDeviceId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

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

            // AccessLevels, People and Timezones must match the WithMany names given in the
            // relationships above, which tie each collection to its link table.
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
