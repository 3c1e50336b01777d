using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using dralaria.driver.bastion3.module.services.repository;

#nullable disable

namespace dralaria.driver.bastion3.Migrations
{
    [DbContext(typeof(Bastion3Context))]
    [Migration("20260604092025_InitialBastion3")]
    public partial class InitialBastion3
    {
        /// <inheritdoc />

        protected override void BuildTargetModel(global::Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.27");

            modelBuilder.Entity("dralaria.driver.bastion3.module.services.repository.Bastion3System", b =>
                {
                    b.Property<string>("Uid")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("Guid")
                        .HasColumnType("TEXT");

                    b.Property<long>("LastEventIndex")
                        .HasColumnType("INTEGER");

                    b.HasKey("Uid");

                    b.ToTable("Bastion3System", (string)null);
                });

            modelBuilder.Entity("dralaria.driver.bastion3.module.services.repository.BastionAccessLevelLink", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("InnerId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("OuterId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SystemUid")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("SystemUid", "InnerId")
                        .IsUnique();

                    b.HasIndex("SystemUid", "OuterId")
                        .IsUnique();

                    b.ToTable("BastionAccessLevelLinks");
                });

            modelBuilder.Entity("dralaria.driver.bastion3.module.services.repository.BastionCardLink", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("InnerId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("OuterId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SystemUid")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("SystemUid", "InnerId")
                        .IsUnique();

                    b.HasIndex("SystemUid", "OuterId")
                        .IsUnique();

                    b.ToTable("BastionCardLinks");
                });

            modelBuilder.Entity("dralaria.driver.bastion3.module.services.repository.BastionPassLink", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("InnerId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("OuterId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SystemUid")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("SystemUid", "InnerId")
                        .IsUnique();

                    b.HasIndex("SystemUid", "OuterId")
                        .IsUnique();

                    b.ToTable("BastionPassLinks");
                });

            modelBuilder.Entity("dralaria.driver.bastion3.module.services.repository.BastionPersonLink", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("InnerId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("OuterId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SystemUid")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("SystemUid", "InnerId")
                        .IsUnique();

                    b.HasIndex("SystemUid", "OuterId")
                        .IsUnique();

                    b.ToTable("BastionPersonLinks");
                });

            modelBuilder.Entity("dralaria.driver.bastion3.module.services.repository.BastionAccessLevelLink", b =>
                {
                    b.HasOne("dralaria.driver.bastion3.module.services.repository.Bastion3System", "System")
                        .WithMany("AccessLevelLinks")
                        .HasForeignKey("SystemUid")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("System");
                });

            modelBuilder.Entity("dralaria.driver.bastion3.module.services.repository.BastionCardLink", b =>
                {
                    b.HasOne("dralaria.driver.bastion3.module.services.repository.Bastion3System", "System")
                        .WithMany("CardLinks")
                        .HasForeignKey("SystemUid")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("System");
                });

            modelBuilder.Entity("dralaria.driver.bastion3.module.services.repository.BastionPassLink", b =>
                {
                    b.HasOne("dralaria.driver.bastion3.module.services.repository.Bastion3System", "System")
                        .WithMany("PassLinks")
                        .HasForeignKey("SystemUid")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("System");
                });

            modelBuilder.Entity("dralaria.driver.bastion3.module.services.repository.BastionPersonLink", b =>
                {
                    b.HasOne("dralaria.driver.bastion3.module.services.repository.Bastion3System", "System")
                        .WithMany("PersonLinks")
                        .HasForeignKey("SystemUid")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("System");
                });

            modelBuilder.Entity("dralaria.driver.bastion3.module.services.repository.Bastion3System", b =>
                {
                    b.Navigation("AccessLevelLinks");

                    b.Navigation("CardLinks");

                    b.Navigation("PassLinks");

                    b.Navigation("PersonLinks");
                });
#pragma warning restore 612, 618
        }
    }
}
