/*
 * Maps SupremaSystem to the database: Uid is the primary key, and Uid, Guid and LastEventIndex are
 * required. LastUserAuditDate is mapped without an explicit required setting.
 */
using dralaria.lib.driver;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.suprema.module.service.repository.configurations;

public class SupremaSystemConfiguration : IEntityTypeConfiguration<SupremaSystem>
{
    public void Configure(EntityTypeBuilder<SupremaSystem> builder)
    {
        builder.HasKey(p => p.Uid);
        		
        builder.Property(p => p.Uid).IsRequired(true);
        builder.Property(p => p.Guid).IsRequired(true); 		
        builder.Property(p => p.LastEventIndex).IsRequired(true);
        builder.Property(p => p.LastUserAuditDate);
    }
}
