/*
 * Maps the controller table with Id as key and a unique index, so no two controller rows can share
 * an IP address.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.elsys.module.service.db.configurations;

internal class ControllerConfiguration : IEntityTypeConfiguration<ElsysController>
{
    public void Configure(EntityTypeBuilder<ElsysController> builder)
    {
        builder.HasKey(x => x.Id);
        builder.HasIndex(x => x.IpAddress).IsUnique();
    }
}
