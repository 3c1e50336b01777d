/*
 * EF Core context with one table of handled zone alarms keyed by zone uid. Every new instance
 * prepares the database: it ensures the database exists, runs the SQL script from data/migration
 * under the app base directory, then applies migrations.
 */
using dralaria.driver.voron.module.repository.models;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.voron.module.repository;

public class VoronContext : DbContext
{
    public DbSet<HandledZoneAlarm> HandledZoneAlarms { get; }

    public VoronContext(DbContextOptions<VoronContext> options) : base(options)
    {
        Database.EnsureCreated();

        var sqlScript = File.ReadAllText
        (
            Path.Combine(AppContext.BaseDirectory, "data", "migration", "dralaria.driver.voron.sql")
        );
        Database.ExecuteSqlRaw(sqlScript);

        HandledZoneAlarms = Set<HandledZoneAlarm>();

        Database.Migrate();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<HandledZoneAlarm>
        (
            entity =>
            {
                entity.HasKey(p => p.ZoneUid);
            }
        );

        base.OnModelCreating(modelBuilder);
    }
}
