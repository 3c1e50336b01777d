/*
 * Entity Framework Core context for the SollavexSensors table, which holds one States text per
 * device id.
 */
using dralaria.driver.sollavex.module.api;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.sollavex.module.service;

public class SollavexContext : DbContext
{
    public DbSet<SollavexDB> SollavexSensors { get; }

    public SollavexContext(DbContextOptions<SollavexContext> options) : base(options)
    {
        // EnsureCreated does nothing on an existing database, so the raw SQL after it adds the
        // table if that database lacks it.
        Database.EnsureCreated();
        Database.ExecuteSqlRaw("""
                               CREATE TABLE IF NOT EXISTS 'SollavexSensors' ('SollavexDeviceId' TEXT NOT NULL CONSTRAINT 'PK_SollavexDevices' PRIMARY KEY, 'States' TEXT)
                               """);
        SollavexSensors= Set<SollavexDB>();
        Database.Migrate();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SollavexDB>(entity =>
        {
            // The key matches the PRIMARY KEY column in the raw SQL.
            entity.HasKey(p => p.SollavexDeviceId);
        });
        base.OnModelCreating(modelBuilder);
    }
}
