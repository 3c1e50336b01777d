/*
 * Maps timezone links to a table keyed on the Orion OuterId, so one carpark InnerId may appear in
 * several rows under its non-unique index.
 */
using dralaria.driver.sdk_orion.module.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.sdk_orion.module.services.db.configurations;

/// <summary>
/// Configuration for the <see cref="OrionTimezoneLink"/> global EFCore entity.
/// </summary>
internal class TimezoneLinkConfiguration : IEntityTypeConfiguration<OrionTimezoneLink>
{
    /// <inheritdoc />
    public void Configure(EntityTypeBuilder<OrionTimezoneLink> builder)
    {
        builder.HasKey(x => x.OuterId);
        builder.Property(x => x.OuterId).ValueGeneratedOnAdd();
        builder.HasIndex(x => x.InnerId);
        
        // Since OrionDeviceId is a non-nullable Guid, each timezone link must belong to a device.
        builder.HasOne(x => x.OrionDevice)
            .WithMany(x => x.Timezones)
            .HasForeignKey(x => x.OrionDeviceId);
    }
}
