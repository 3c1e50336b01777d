/*
 * Entity Framework Core context that stores alarmable unit settings keyed by their Uid, and
 * prepares its database each time an instance is constructed.
 */
using Microsoft.EntityFrameworkCore;
using dralaria.driver.peridect_plus.module.api.models;

namespace dralaria.driver.peridect_plus.module.services;

internal sealed class PeridectPlusContext : DbContext
{
    public DbSet<AlarmableUnitSettings> PeridectPlusAlarmableUnitSettings { get; }

    public PeridectPlusContext(DbContextOptions<PeridectPlusContext> options) : base(options)
    {
        // The schema is first created from the model, then the raw SQL script is run against it,
        // and migrations are applied last. Reordering these changes which steps see an existing
        // schema.
        Database.EnsureCreated();
        // The script is read from a data/migration folder under the application base directory on
        // every construction, so a missing file throws here.
        var sql = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "migration", "dralaria.driver.peridect_plus.sql"));
        Database.ExecuteSqlRaw(sql);
        PeridectPlusAlarmableUnitSettings = Set<AlarmableUnitSettings>();
        
        Database.Migrate();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<AlarmableUnitSettings>(entity => { entity.HasKey(p => p.Uid); });
        base.OnModelCreating(modelBuilder);
    }
}
