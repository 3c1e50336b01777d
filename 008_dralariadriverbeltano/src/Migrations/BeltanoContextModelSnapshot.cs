/*
 * Records the EF Core model of BeltanoContext as the tooling last saw it: two tables, Persons and
 * Timezones, each keyed by a TEXT StringBeltanoId with one required TEXT value column. When a new
 * migration is added, the tooling compares the current model with this snapshot and writes only
 * the difference, so the snapshot must stay equal to the last migration's target model.
 */
using dralaria.driver.beltano.module.repository;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace dralaria.driver.beltano.Migrations
{
    [DbContext(typeof(BeltanoContext))]
    partial class BeltanoContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.27");

            // Entity names are full type names, so renaming or moving BeltanoPersonEntity makes
            // the tooling see a dropped entity and a new one.
            modelBuilder.Entity("dralaria.driver.beltano.module.repository.BeltanoPersonEntity", b =>
                {
                    // StringBeltanoId has no IsRequired call, but as the key column it is still
                    // created non-nullable, as the Init migration shows.
                    b.Property<string>("StringBeltanoId")
                        .HasColumnType("TEXT");

                    b.Property<string>("Uid")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("StringBeltanoId");

                    b.ToTable("Persons");
                });

            modelBuilder.Entity("dralaria.driver.beltano.module.repository.BeltanoTimezoneEntity", b =>
                {
                    b.Property<string>("StringBeltanoId")
                        .HasColumnType("TEXT");

                    b.Property<string>("TimezoneUid")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("StringBeltanoId");

                    b.ToTable("Timezones");
                });
#pragma warning restore 612, 618
        }
    }
}
