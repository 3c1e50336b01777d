/*
 * Describes the database model that the Hikvision access-control context had at its latest
 * migration, so that Entity Framework Core migration tooling can compare it with the current model
 * and generate the next migration. It declares four tables. Devices is keyed by SerialNumber, and
 * the other three tables point to it through their own SerialNumber column. Scalar columns come
 * first, then the relationships, then the device's inverse navigations. Deleting a device cascades
 * to its linked rows in all three child tables.
 */
using System;
using dralaria.driver.hikvision.acs.module.services.db;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace dralaria.driver.hikvision.acs.data.migrations
{
    [DbContext(typeof(HikvisionAcsContext))]
    partial class HikvisionAcsContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Metadata naming the Entity Framework Core build that wrote this snapshot; it does
            // not become a column.
            modelBuilder.HasAnnotation("ProductVersion", "8.0.25");

            modelBuilder.Entity("dralaria.driver.hikvision.acs.module.models.HikDevice", b =>
                {
                    // This string is the primary key (set below) and is the target of every
                    // foreign key in this model.
                    b.Property<string>("SerialNumber")
                        .HasColumnType("TEXT");

                    b.Property<int>("LastId")
                        .HasColumnType("INTEGER");

                    b.HasKey("SerialNumber");

                    b.ToTable("Devices");
                });

            modelBuilder.Entity("dralaria.driver.hikvision.acs.module.models.HikFacePictureLibrary", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<int>("Type")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SerialNumber")
                        .HasColumnType("TEXT");

                    // The composite key lets the same Id appear once per Type on each device; for
                    // example, Id "7" with Type 0 and Id "7" with Type 1 on one device are two
                    // separate rows.
                    b.HasKey("Id", "Type", "SerialNumber");

                    // SerialNumber is the last column of the key, so the key alone does not give a
                    // lookup by device; this index covers that.
                    b.HasIndex("SerialNumber");

                    b.ToTable("FacePictureLibraries");
                });

            modelBuilder.Entity("dralaria.driver.hikvision.acs.module.models.HikPersonLink", b =>
                {
                    b.Property<string>("OuterId")
                        .HasColumnType("TEXT");

                    b.Property<string>("SerialNumber")
                        .HasColumnType("TEXT");

                    // IsRequired makes InnerId non-nullable. The key below allows one InnerId per
                    // OuterId on each device.
                    b.Property<string>("InnerId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("OuterId", "SerialNumber");

                    b.HasIndex("SerialNumber");

                    b.ToTable("PeopleLinks");
                });

            modelBuilder.Entity("dralaria.driver.hikvision.acs.module.models.HikTimeZoneLink", b =>
                {
                    // Unlike the people link, OuterId here is an unsigned integer stored in an
                    // INTEGER column.
                    b.Property<uint>("OuterId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SerialNumber")
                        .HasColumnType("TEXT");

                    b.Property<string>("InnerId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("OuterId", "SerialNumber");

                    b.HasIndex("SerialNumber");

                    b.ToTable("TimeZoneLinks");
                });

            // Relationships are declared in a second pass, after all four entities exist. Because
            // the key is required, every library row must reference an existing device.
            modelBuilder.Entity("dralaria.driver.hikvision.acs.module.models.HikFacePictureLibrary", b =>
                {
                    b.HasOne("dralaria.driver.hikvision.acs.module.models.HikDevice", "Device")
                        .WithMany("FacePictureLibraries")
                        .HasForeignKey("SerialNumber")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Device");
                });

            modelBuilder.Entity("dralaria.driver.hikvision.acs.module.models.HikPersonLink", b =>
                {
                    b.HasOne("dralaria.driver.hikvision.acs.module.models.HikDevice", "Device")
                        .WithMany("People")
                        .HasForeignKey("SerialNumber")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Device");
                });

            modelBuilder.Entity("dralaria.driver.hikvision.acs.module.models.HikTimeZoneLink", b =>
                {
                    b.HasOne("dralaria.driver.hikvision.acs.module.models.HikDevice", "Device")
                        .WithMany("Timezones")
                        .HasForeignKey("SerialNumber")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Device");
                });

            // These inverse collection names must match the WithMany names given above, or the
            // model will not match the entity classes.
            modelBuilder.Entity("dralaria.driver.hikvision.acs.module.models.HikDevice", b =>
                {
                    b.Navigation("FacePictureLibraries");

                    b.Navigation("People");

                    b.Navigation("Timezones");
                });
#pragma warning restore 612, 618
        }
    }
}
