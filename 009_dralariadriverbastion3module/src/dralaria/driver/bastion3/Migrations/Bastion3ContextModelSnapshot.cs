/*
 * Describes the SQLite schema that EF Core migrations compare against for Bastion3Context: one
 * system table plus four link tables of identical shape. Each system row is keyed by a string Uid
 * and keeps a 64-bit LastEventIndex. Each link row pairs a string InnerId with an integer OuterId
 * inside one system and points back to its system through a required SystemUid. Unique indexes
 * make each pair one-to-one per system, and deleting a system removes its links.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using dralaria.driver.bastion3.module.services.repository;

#nullable disable

namespace dralaria.driver.bastion3.Migrations
{
    /// <summary>
    /// Binds this snapshot to Bastion3Context, so the migrations tooling diffs this context's
    /// current model against what is written here when a new migration is added.
    /// </summary>
    [DbContext(typeof(Bastion3Context))]
    internal class Bastion3ContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
            modelBuilder.HasAnnotation("ProductVersion", "8.0.27");

            // The system table has one row per Uid; the same Uid is the foreign key target of
            // every link table below.
            modelBuilder.Entity("dralaria.driver.bastion3.module.services.repository.Bastion3System", b =>
                {
                    b.Property<string>("Uid")
                        .HasColumnType("TEXT");

                    // Under the SQLite provider a Guid is stored as TEXT, and an INTEGER column
                    // holds the full long range of LastEventIndex.
                    b.Property<Guid>("Guid")
                        .HasColumnType("TEXT");

                    b.Property<long>("LastEventIndex")
                        .HasColumnType("INTEGER");

                    // Uid is a string key with no value generation, so whoever inserts a system
                    // row must supply it.
                    b.HasKey("Uid");

                    // The null argument is the schema name, which leaves the table in the default
                    // schema.
                    b.ToTable("Bastion3System", (string)null);
                });

            modelBuilder.Entity("dralaria.driver.bastion3.module.services.repository.BastionAccessLevelLink", b =>
                {
                    // ValueGeneratedOnAdd lets EF Core assign a new Guid when a link is added with
                    // an empty Id, so callers need not set it.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // InnerId is a required string and OuterId a non-nullable int, so every saved
                    // link carries both sides of the mapping.
                    b.Property<string>("InnerId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("OuterId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SystemUid")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // These two unique indexes make the mapping one-to-one inside a system. For
                    // example, in system "A", InnerId "x" linked to OuterId 5 rules out a second
                    // "A"/"x" row and a second "A"/5 row, and saving either fails on the
                    // constraint. System "B" may still reuse "x" or 5.
                    b.HasIndex("SystemUid", "InnerId")
                        .IsUnique();

                    b.HasIndex("SystemUid", "OuterId")
                        .IsUnique();

                    b.ToTable("BastionAccessLevelLinks");
                });

            // Card, pass and person links repeat the access level layout: the same columns, the
            // same key and the same pair of unique indexes, each in its own table.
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
                    // Each link needs a system row through SystemUid, and cascade delete removes
                    // all of a system's links in every table when that system row is deleted.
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

            // These collection navigations let a loaded system reach its links of all four kinds.
            modelBuilder.Entity("dralaria.driver.bastion3.module.services.repository.Bastion3System", b =>
                {
                    b.Navigation("AccessLevelLinks");

                    b.Navigation("CardLinks");

                    b.Navigation("PassLinks");

                    b.Navigation("PersonLinks");
                });
        }
    }
}
