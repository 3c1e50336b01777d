/*
 * Sets up the Entity Framework Core model for devices and their link rows: a device is keyed by
 * BolidDeviceId, and three link types share one pattern, a composite key of InnerId and
 * BolidDeviceId plus a foreign key into the device's matching collection.
 */
using dralaria.driver.bolid.module.api.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.bolid.module.services.db.configurations;

internal class DeviceConfiguration : IEntityTypeConfiguration<BolidDevice>
{
    public void Configure(EntityTypeBuilder<BolidDevice> builder)
    {
        builder.HasKey(p => p.BolidDeviceId);
    }
}

internal class PersonLinkConfiguration : IEntityTypeConfiguration<BolidPersonLink>
{
    public void Configure(EntityTypeBuilder<BolidPersonLink> builder)
    {
        // InnerId and BolidDeviceId together are the key, so one device can hold many link rows
        // and each device keeps its own link for one of this system's identifiers.
        builder.HasKey(x => new { x.InnerId, x.BolidDeviceId });
        // The foreign key reuses a column of the composite key, so a link row cannot name a device
        // other than the one its key holds.
        builder.HasOne(x => x.BolidDevice)
               .WithMany(x => x.People)
               .HasForeignKey(x => x.BolidDeviceId);
    }
}

internal class AccessLevelLinkConfiguration : IEntityTypeConfiguration<BolidAccessLevelLink>
{
    public void Configure(EntityTypeBuilder<BolidAccessLevelLink> builder)
    {
        // Same key shape as person links: one InnerId can appear once per device.
        builder.HasKey(x => new { x.InnerId, x.BolidDeviceId });
        builder.HasOne(x => x.BolidDevice)
               .WithMany(x => x.AccessLevels)
               .HasForeignKey(x => x.BolidDeviceId);
    }
}

internal class TimeZoneLinkConfiguration : IEntityTypeConfiguration<BolidTimeZoneLink>
{
    public void Configure(EntityTypeBuilder<BolidTimeZoneLink> builder)
    {
        builder.HasKey(x => new { x.InnerId, x.BolidDeviceId });
        builder.HasOne(x => x.BolidDevice)
               .WithMany(x => x.Timezones)
               .HasForeignKey(x => x.BolidDeviceId);
    }
}
