/*
 * Maps timezone links like the other link types: the key is OuterId plus SerialNumber,
 * SerialNumber is the foreign key into the device's Timezones, InnerId is indexed, and OuterId is
 * limited to 1..250.
 */
using dralaria.driver.rubezh_08.module.services.api.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.rubezh_08.module.services.db.configurations;

public class TimezoneLinkConfiguration : IEntityTypeConfiguration<RubezhTimezoneLink>
{
    public void Configure(EntityTypeBuilder<RubezhTimezoneLink> builder)
    {
        builder.HasKey(x => new { x.OuterId, x.SerialNumber });

        builder
            .Property(x => x.OuterId)
            .ValueGeneratedOnAdd();

        builder
            .HasIndex(x => x.InnerId);

        builder
            .HasOne(x => x.RubezhDevice)
            .WithMany(x => x.Timezones)
            .HasForeignKey(x => x.SerialNumber);

        // An OuterId of 250 passes this check, while 251 fails at the database.
        builder.ToTable(x => x.HasCheckConstraint("CK_OuterId_Range", "[OuterId] >= 1 AND [OuterId] <= 250"));
    }
}
