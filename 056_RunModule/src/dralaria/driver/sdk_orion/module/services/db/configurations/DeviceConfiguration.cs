using dralaria.driver.sdk_orion.module.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.sdk_orion.module.services.db.configurations;

/// <summary>
/// Configuration for the <see cref="OrionDevice"/> global EFCore entity.
/// </summary>
internal class DeviceConfiguration : IEntityTypeConfiguration<OrionDevice>
{
    /// <inheritdoc />
    public void Configure(EntityTypeBuilder<OrionDevice> builder)
    {
        // The device GUID is the key that every link table's OrionDeviceId foreign key points at.
        builder.HasKey(p => p.OrionDeviceId);
    }
}
