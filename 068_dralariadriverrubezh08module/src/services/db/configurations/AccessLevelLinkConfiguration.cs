/*
 * Maps access-level links to a table keyed by OuterId plus the owning device's SerialNumber, which
 * is also the foreign key into that device's AccessLevels, with InnerId indexed for lookups.
 */
using dralaria.driver.rubezh_08.module.services.api.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.rubezh_08.module.services.db.configurations;

public class AccessLevelLinkConfiguration : IEntityTypeConfiguration<RubezhAccessLevelLink>
{
    public void Configure(EntityTypeBuilder<RubezhAccessLevelLink> builder)
    {
        builder.HasKey(x => new { x.OuterId, x.SerialNumber });

        builder
            .Property(x => x.OuterId)
            .ValueGeneratedOnAdd();

        builder
            .HasIndex(x => x.InnerId);

        builder
            .HasOne(x => x.RubezhDevice)
            .WithMany(x => x.AccessLevels)
            .HasForeignKey(x => x.SerialNumber);

        // The database rejects any row whose OuterId falls outside 1..250, for example 0 or 251.
        builder.ToTable(x => x.HasCheckConstraint("CK_OuterId_Range", "[OuterId] >= 1 AND [OuterId] <= 250"));
    }
}
