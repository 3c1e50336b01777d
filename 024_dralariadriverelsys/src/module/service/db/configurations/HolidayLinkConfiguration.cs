/*
 * Maps the holiday link table. Inner and outer ids are each unique within one device, and the
 * foreign key to the device cascades deletes, so no holiday link outlives its device.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.elsys.module.service.db.configurations;

internal class HolidayLinkConfiguration : IEntityTypeConfiguration<ElsysHolidayLink>
{
    public void Configure(EntityTypeBuilder<ElsysHolidayLink> builder)
    {
        builder.HasKey(x => x.Id);
        builder.HasIndex(x => new { x.DeviceId, x.InnerId }).IsUnique();
        builder.HasIndex(x => new { x.DeviceId, x.OuterId }).IsUnique();
        builder.HasOne(x => x.Device)
            .WithMany(x => x.HolidayLinks)
            .HasForeignKey(x => x.DeviceId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
