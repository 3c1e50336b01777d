/*
 * Shared EF Core mapping for the four link entity types. Each derived configuration inherits it
 * unchanged and only fixes the entity type.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.bastion3.module.services.repository.configurations;

internal abstract class BaseLinkConfiguration<T> : IEntityTypeConfiguration<T> where T: BastionLink
{
    public virtual void Configure(EntityTypeBuilder<T> builder)
    {
        builder.HasKey(x => x.Id);
        // Within one system, a given InnerId and a given OuterId can each belong to only one link,
        // which keeps the pairing one-to-one. The same ids may still repeat across different
        // systems.
        builder.HasIndex(x => new { x.SystemUid, x.InnerId})
            .IsUnique();
        builder.HasIndex(x => new { x.SystemUid, x.OuterId })
            .IsUnique();
    }
}

internal class BastionPersonLinkConfiguration : BaseLinkConfiguration<BastionPersonLink>;

internal class BastionCardLinkConfiguration : BaseLinkConfiguration<BastionCardLink>;

internal class BastionPassLinkConfiguration : BaseLinkConfiguration<BastionPassLink>;

internal class BastionAccessLevelLinkConfiguration : BaseLinkConfiguration<BastionAccessLevelLink>;
