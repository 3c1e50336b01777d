/*
 * Sets up time block links, each tied to a device and deleted along with it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.elsys.module.service.db.configurations;

/// <inheritdoc />
internal class TimeBlockLinkConfiguration : IEntityTypeConfiguration<ElsysTimeBlockLink>
{
    /// <inheritdoc />
    public void Configure(EntityTypeBuilder<ElsysTimeBlockLink> builder)
    {
        builder.HasKey(x => x.Id);

        // Both indexes are per device, so the same InnerId or OuterId may appear on different
        // devices but not twice on one.
        builder.HasIndex(x => new {x.DeviceId, x.InnerId}).IsUnique();
        builder.HasIndex(x => new {x.DeviceId, x.OuterId}).IsUnique();


        builder.HasOne(x => x.Device)
            .WithMany(x => x.TimeBlockLinks)
            .HasForeignKey(x => x.DeviceId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
