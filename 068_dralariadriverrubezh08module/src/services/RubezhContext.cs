/*
 * Entity Framework Core context for device records and their person, access-level and time-zone
 * links. Building it creates the database if needed, runs a bundled SQL script from data/migration
 * under the application directory, binds the sets and then applies migrations. The model keys
 * devices by serial number and ties each link to one device through SerialNumber.
 */
using dralaria.driver.rubezh_08.module.services.api.models;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.rubezh_08.module.services;

public class RubezhContext : DbContext
{
    public DbSet<RubezhDevice> RubezhDevices { get; }

    public DbSet<RubezhPersonLink> RubezhPersonLinks { get; }

    public DbSet<RubezhAccessLevelLink> RubezhAccessLevelLinks { get; }

    public DbSet<RubezhTimeZoneLink> RubezhTimezoneLinks { get; }


    public RubezhContext(DbContextOptions<RubezhContext> options) : base(options)
    {
        // Creates the schema from the model only when the database does not yet exist.
        Database.EnsureCreated();

        // The script is read and run again each time a context is built; a missing file throws
        // here.
        var sql = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "migration",
            "dralaria.driver.rubezh_08.sql"));

        Database.ExecuteSqlRaw(sql);

        // These get-only properties can be assigned only in the constructor.
        RubezhDevices = Set<RubezhDevice>();
        RubezhPersonLinks = Set<RubezhPersonLink>();
        RubezhAccessLevelLinks = Set<RubezhAccessLevelLink>();
        RubezhTimezoneLinks = Set<RubezhTimeZoneLink>();
        Database.Migrate();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<RubezhDevice>(entity => { entity.HasKey(p => p.SerialNumber); });
        modelBuilder.Entity<RubezhPersonLink>(entity =>
        {
            // Keyed by OuterId alone, so an OuterId names one link across all devices.
            entity.HasKey(p => p.OuterId);
            entity.HasOne(x => x.RubezhDevice)
                .WithMany(x => x.People)
                .HasForeignKey(x => x.SerialNumber);
        });
        modelBuilder.Entity<RubezhAccessLevelLink>(entity =>
        {
            entity.HasKey(p => p.OuterId);
            entity.HasOne(x => x.RubezhDevice)
                .WithMany(x => x.AccessLevels)
                .HasForeignKey(x => x.SerialNumber);
        });
        modelBuilder.Entity<RubezhTimeZoneLink>(entity =>
        {
            entity.HasKey(p => p.OuterId);
            entity.HasOne(x => x.RubezhDevice)
                .WithMany(x => x.Timezones)
                .HasForeignKey(x => x.SerialNumber);
        });

        base.OnModelCreating(modelBuilder);
    }
}
