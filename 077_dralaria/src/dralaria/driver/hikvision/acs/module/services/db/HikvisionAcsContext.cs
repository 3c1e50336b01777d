/*
 * Maps access-control device data for Entity Framework Core and also serves as its own design-time
 * factory. Devices are keyed by serial number, and face picture libraries, person links and time
 * zone links each point back to one device through that serial. Including the serial in each child
 * key lets the same identifiers repeat across devices.
 */
namespace dralaria.driver.hikvision.acs.module.services.db;

using dralaria.boilerplate.common.services;
using dralaria.driver.hikvision.acs.module.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;

public class HikvisionAcsContext
    : DbContext
    , IDesignTimeDbContextFactory<HikvisionAcsContext>
{
    public DbSet<HikDevice> Devices => Set<HikDevice>();
    public DbSet<HikFacePictureLibrary> FacePictureLibraries => Set<HikFacePictureLibrary>();
    public DbSet<HikPersonLink> PeopleLinks => Set<HikPersonLink>();
    public DbSet<HikTimeZoneLink> TimeZoneLinks => Set<HikTimeZoneLink>();

    /// <summary>
    /// EF Core design-time tools use this constructor to create the factory before calling
    /// CreateDbContext; the instance carries no options of its own.
    /// </summary>
    public HikvisionAcsContext() { }

    public HikvisionAcsContext(DbContextOptions<HikvisionAcsContext> options)
        : base(options) { }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<HikDevice>(
            entity =>
            {
                // The serial number is the principal key that all three child foreign keys
                // reference.
                entity.HasKey(d => d.SerialNumber);
            }
        );
        modelBuilder.Entity<HikFacePictureLibrary>(
            entity =>
            {
                // For example, library Id 1 of the same Type on two devices gives two distinct
                // rows.
                entity.HasKey(l =>
                    new { l.Id, l.Type, l.SerialNumber }
                );

                entity
                    .HasOne(l => l.Device)
                    .WithMany(d => d.FacePictureLibraries)
                    .HasForeignKey(l => l.SerialNumber);
            }
        );
        modelBuilder.Entity<HikPersonLink>(
            entity =>
            {
                // One outer id may link to many devices, but only once per device.
                entity.HasKey(p =>
                    new { p.OuterId, p.SerialNumber }
                );

                entity
                    .HasOne(p => p.Device)
                    .WithMany(d => d.People)
                    .HasForeignKey(p => p.SerialNumber);
            }
        );
        modelBuilder.Entity<HikTimeZoneLink>(
            entity =>
            {
                entity.HasKey(tz =>
                    new { tz.OuterId, tz.SerialNumber }
                );

                entity
                    .HasOne(tz => tz.Device)
                    .WithMany(d => d.Timezones)
                    .HasForeignKey(tz => tz.SerialNumber);
            }
        );

        base.OnModelCreating(modelBuilder);
    }

    /// <summary>
    /// The args are ignored; options come only from CommonServices with the fixed name.
    /// </summary>
    public HikvisionAcsContext CreateDbContext(string[] args)
        => new(
            CommonServices.CreateDbContextOptions<HikvisionAcsContext>(
                "dralaria.driver.hikvision.acs"
            )
        );
}
