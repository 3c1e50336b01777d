/*
 * Entity Framework Core mapping for Bastion3System: Uid is the primary key, and Guid and
 * LastEventIndex are required columns.
 */
#nullable disable

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.bastion3.module.services.repository.configurations;

internal class Bastion3SystemConfiguration : IEntityTypeConfiguration<Bastion3System>
{
    public void Configure(EntityTypeBuilder<Bastion3System> builder)
    {
        builder.HasKey(p => p.Uid);

        builder.Property(p => p.Uid)
            .IsRequired();

        builder.Property(p => p.Guid)
            .IsRequired();

        builder.Property(p => p.LastEventIndex)
            .IsRequired();

        // nameof ties the table name to the class name, so renaming the class also changes the
        // table name the model expects.
        builder.ToTable(nameof(Bastion3System));
        
        // Each of the four link collections is a one-to-many relation through SystemUid. Deleting
        // a system cascades to delete all of its person, card, pass and access-level links.
        builder.HasMany(s => s.PersonLinks)
            .WithOne(l => l.System)
            .HasForeignKey(l => l.SystemUid)
            .OnDelete(DeleteBehavior.Cascade);

        builder.HasMany(s => s.CardLinks)
            .WithOne(l => l.System)
            .HasForeignKey(l => l.SystemUid)
            .OnDelete(DeleteBehavior.Cascade);

        builder.HasMany(s => s.PassLinks)
            .WithOne(l => l.System)
            .HasForeignKey(l => l.SystemUid)
            .OnDelete(DeleteBehavior.Cascade);

        builder.HasMany(s => s.AccessLevelLinks)
            .WithOne(l => l.System)
            .HasForeignKey(l => l.SystemUid)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
