using dralaria.driver.sdk_orion.module.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.sdk_orion.module.services.db.configurations;

/// <summary>
/// Configuration for the <see cref="OrionPersonLink"/> global EFCore entity.
/// </summary>
internal class PersonLinkConfiguration : IEntityTypeConfiguration<OrionPersonLink>
{
    /// <inheritdoc />
    public void Configure(EntityTypeBuilder<OrionPersonLink> builder)
    {
        //To maintain consistency for links, configuring Outer ID as a primary key
        //and Inner ID as an index allows for multiple rows of links with the same
        //inner ID but different outer IDs, while undesirable, is reflective of
        //what we've seen in the Gen4 API. Orion IDs must be assumed to be unique
        //but not guaranteed.
        builder.HasKey(x => x.OuterId);
        // Marks the Orion ID as store-generated when a link is added, so the database can assign
        // it.
        builder.Property(x => x.OuterId).ValueGeneratedOnAdd();
        // The index on the carpark ID is not unique, so several rows may share one carpark ID with
        // different Orion IDs.
        builder.HasIndex(x => x.InnerId);
        
        // Each person link belongs to one device and appears in that device's People collection.
        builder.HasOne(x => x.OrionDevice)
            .WithMany(x => x.People)
            .HasForeignKey(x => x.OrionDeviceId);
    }
}
