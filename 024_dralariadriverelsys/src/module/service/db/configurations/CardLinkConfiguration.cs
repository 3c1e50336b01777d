/*
 * Maps the card link table. A device may not repeat an inner id or an outer id among its cards,
 * and card links are removed along with their device through a cascading foreign key.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.elsys.module.service.db.configurations;

internal class CardLinkConfiguration : IEntityTypeConfiguration<ElsysCardLink>
{
    public void Configure(EntityTypeBuilder<ElsysCardLink> builder)
    {
        builder.HasKey(x => x.Id);
        builder.HasIndex(x => new { x.DeviceId, x.InnerId }).IsUnique();
        builder.HasIndex(x => new { x.DeviceId, x.OuterId }).IsUnique();
        builder.HasOne(x => x.Device)
            .WithMany(x => x.CardLinks)
            .HasForeignKey(x => x.DeviceId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
