/*
 * Makes SerialNumber the primary key of devices, and the link configurations use that same value
 * as their foreign key.
 */
using dralaria.driver.rubezh_08.module.services.api.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.rubezh_08.module.services.db.configurations;

public class DeviceConfiguration : IEntityTypeConfiguration<RubezhDevice>
{
    public void Configure(EntityTypeBuilder<RubezhDevice> builder)
    {
        builder.HasKey(x => x.SerialNumber);
    }
}
