/*
 * Maps person links to their device: OuterId plus SerialNumber form the key, SerialNumber also
 * links to the device's People, and InnerId gets a non-unique index.
 */
using dralaria.driver.rubezh_08.module.services.api.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.rubezh_08.module.services.db.configurations;

public class PersonLinkConfiguration : IEntityTypeConfiguration<RubezhPersonLink>
{
    public void Configure(EntityTypeBuilder<RubezhPersonLink> builder)
    {
        // The same OuterId may repeat across devices but not within one device.
        builder.HasKey(x => new { x.OuterId, x.SerialNumber });

        builder
            .Property(x => x.OuterId)
            .ValueGeneratedOnAdd();

        builder
            .HasIndex(x => x.InnerId);

        builder
            .HasOne(x => x.RubezhDevice)
            .WithMany(x => x.People)
            .HasForeignKey(x => x.SerialNumber);
    }
}
