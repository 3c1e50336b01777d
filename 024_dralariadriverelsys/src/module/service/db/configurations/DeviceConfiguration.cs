/*
 * Maps devices under a controller. A device number may repeat across controllers but not within
 * one. Deleting a controller cascades to its devices, and those deletes cascade on to their links.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.elsys.module.service.db.configurations;

internal class DeviceConfiguration : IEntityTypeConfiguration<ElsysDevice>
{
    public void Configure(EntityTypeBuilder<ElsysDevice> builder)
    {
        builder.HasKey(x => x.Id);
        // DeviceId here is the device's own number, distinct from the Id key that link rows
        // reference.
        builder.HasIndex(x => new
        {
            x.ControllerId,
            x.DeviceId
        }).IsUnique();
        
        builder.HasOne(x =>  x.Controller)
            .WithMany(x => x.Devices)
            .HasForeignKey(x => x.ControllerId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
