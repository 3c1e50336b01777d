using System;
using dralaria.driver.bolid.module.service;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace dralaria.driver.bolid.data.migration
{
    [DbContext(typeof(BolidContext))]
    [Migration("20251010120407_AddReferences")]
    partial class AddReferences
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder.HasAnnotation("ProductVersion", "8.0.20");

            modelBuilder.Entity("dralaria.driver.bolid.module.api.models.BolidAccessLevelLink", b =>
                {
                    b.Property<string>("InnerId")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("BolidDeviceId")
                        .HasColumnType("TEXT");

                    b.Property<int>("OuterId")
                        .HasColumnType("INTEGER");

                    b.HasKey("InnerId", "BolidDeviceId");

                    b.HasIndex("BolidDeviceId");

                    b.ToTable("BolidAccessLevelLinks");
                });

            modelBuilder.Entity("dralaria.driver.bolid.module.api.models.BolidDevice", b =>
                {
                    b.Property<Guid>("BolidDeviceId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("Address")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastDate")
                        .HasColumnType("TEXT");

                    b.Property<int>("LastOffset")
                        .HasColumnType("INTEGER");

                    b.HasKey("BolidDeviceId");

                    b.ToTable("BolidDevices");
                });

            modelBuilder.Entity("dralaria.driver.bolid.module.api.models.BolidPersonLink", b =>
                {
                    b.Property<string>("InnerId")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("BolidDeviceId")
                        .HasColumnType("TEXT");

                    b.Property<int>("OuterId")
                        .HasColumnType("INTEGER");

                    b.HasKey("InnerId", "BolidDeviceId");

                    b.HasIndex("BolidDeviceId");

                    b.ToTable("BolidPersonLinks");
                });

            modelBuilder.Entity("dralaria.driver.bolid.module.api.models.BolidTimeZoneLink", b =>
                {
                    b.Property<string>("InnerId")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("BolidDeviceId")
                        .HasColumnType("TEXT");

                    b.Property<int>("OuterId")
                        .HasColumnType("INTEGER");

                    b.HasKey("InnerId", "BolidDeviceId");

                    b.HasIndex("BolidDeviceId");

                    b.ToTable("BolidTimeZoneLinks");
                });

            modelBuilder.Entity("dralaria.driver.bolid.module.api.models.BolidAccessLevelLink", b =>
                {
                    b.HasOne("dralaria.driver.bolid.module.api.models.BolidDevice", "BolidDevice")
                        .WithMany("AccessLevels")
                        .HasForeignKey("BolidDeviceId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("BolidDevice");
                });

            modelBuilder.Entity("dralaria.driver.bolid.module.api.models.BolidPersonLink", b =>
                {
                    b.HasOne("dralaria.driver.bolid.module.api.models.BolidDevice", "BolidDevice")
                        .WithMany("People")
                        .HasForeignKey("BolidDeviceId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("BolidDevice");
                });

            modelBuilder.Entity("dralaria.driver.bolid.module.api.models.BolidTimeZoneLink", b =>
                {
                    b.HasOne("dralaria.driver.bolid.module.api.models.BolidDevice", "BolidDevice")
                        .WithMany("Timezones")
                        .HasForeignKey("BolidDeviceId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("BolidDevice");
                });

            modelBuilder.Entity("dralaria.driver.bolid.module.api.models.BolidDevice", b =>
                {
                    b.Navigation("AccessLevels");

                    b.Navigation("People");

                    b.Navigation("Timezones");
                });
#pragma warning restore 612, 618
        }
    }
}
