/*
 * Entity Framework Core context over the table that maps a server URL to its latest event time.
 * Its constructor prepares the database each time a context is built.
 */
using dralaria.driver.rubezh_r3_nt.module.api.models;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.rubezh_r3_nt.module.services;

public class RybezhContext : DbContext
{
    public DbSet<RubezhDB> RubezhDBs { get; }

    public RybezhContext(DbContextOptions<RybezhContext> options) : base(options)
    {
        // This preparation runs on every construction, and the repository builds a context on each
        // access. The raw CREATE TABLE IF NOT EXISTS leaves an existing table as it is.
        _ = Database.EnsureCreated();
        _ = Database.ExecuteSqlRaw("CREATE TABLE IF NOT EXISTS 'RubezhDBs' ('RubezhUrl' TEXT NOT NULL PRIMARY KEY, 'OccuredAfter' TEXT );");
        RubezhDBs = Set<RubezhDB>();
        Database.Migrate();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        _ = modelBuilder.Entity<RubezhDB>(entity =>
        {
            // The URL is the key, which is what the repository's FindAsync([url]) looks up.
            _ = entity.HasKey(p => p.RubezhUrl);
        });

        base.OnModelCreating(modelBuilder);
    }
}
