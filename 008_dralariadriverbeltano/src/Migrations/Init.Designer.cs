using dralaria.driver.beltano.module.repository;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace dralaria.driver.beltano.Migrations
{
    [DbContext(typeof(BeltanoContext))]
    [Migration("20260610074527_Init")]
    partial class Init
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.27");

            modelBuilder.Entity("dralaria.driver.beltano.module.repository.BeltanoPersonEntity", b =>
                {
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
        }
    }
}
