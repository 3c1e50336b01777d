/*
 * Maps access level links to a table keyed on the Orion OuterId, with a non-unique index on the
 * carpark InnerId and a foreign key to the owning device.
 */
using dralaria.driver.sdk_orion.module.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.sdk_orion.module.services.db.configurations;

/// <summary>
/// Configuration for the <see cref="OrionAccessLevelLink"/> global EFCore entity.
/// </summary>
internal class AccessLevelLinkConfiguration : IEntityTypeConfiguration<OrionAccessLevelLink>
{
    /// <inheritdoc />
    public void Configure(EntityTypeBuilder<OrionAccessLevelLink> builder)
    {
        builder.HasKey(x => x.OuterId);
        // An OuterId left at 0 on insert is generated by the database.
        builder.Property(x => x.OuterId).ValueGeneratedOnAdd();
        builder.HasIndex(x => x.InnerId);
        
        builder.HasOne(x => x.OrionDevice)
            .WithMany(x => x.AccessLevels)
            .HasForeignKey(x => x.OrionDeviceId);
    }
}
