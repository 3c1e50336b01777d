/*
 * Maps the access-level link table for Entity Framework Core. Within one device, both the inner id
 * and the outer id must be unique. Deleting a device cascades to its links.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.elsys.module.service.db.configurations;

internal class AccessLevelLinkConfiguration : IEntityTypeConfiguration<ElsysAccessLevelLink>
{
    public void Configure(EntityTypeBuilder<ElsysAccessLevelLink> builder)
    {
        builder.HasKey(x => x.Id);
        // DeviceId here is the foreign key to the device row, so these pairs keep ids unique per
        // device row and not across the whole table.
        builder.HasIndex(x => new { x.DeviceId, x.InnerId }).IsUnique();
        builder.HasIndex(x => new { x.DeviceId, x.OuterId }).IsUnique();
        builder.HasOne(x => x.Device)
            .WithMany(x => x.AccessLevelLinks)
            .HasForeignKey(x => x.DeviceId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
