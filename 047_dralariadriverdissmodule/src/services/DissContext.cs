/*
 * Entity Framework Core context for DissDB records keyed by ConnectionUrl. Constructing it
 * prepares the schema before any query runs: it ensures the database exists, creates the DissDBs
 * table if missing, and applies migrations.
 */
using dralaria.driver.diss.module.models;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.diss.module.services;

public class DissContext : DbContext
{
    public DbSet<DissDB> DissDBs { get; set; }

    public DissContext(DbContextOptions<DissContext> options) : base(options)
    {
        Database.EnsureCreated();

#region Initialze Database

        // IF NOT EXISTS lets every new context instance run this without failing on an existing
        // table.
        Database.ExecuteSqlRaw(
            "CREATE TABLE IF NOT EXISTS 'DissDBs' ('ConnectionUrl' TEXT NOT NULL PRIMARY KEY, 'LastEventTime' TEXT );");

        DissDBs = Set<DissDB>();

        #endregion


        Database.Migrate();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<DissDB>(entity => { entity.HasKey(p => p.ConnectionUrl); }
        );

        base.OnModelCreating(modelBuilder);
    }
}
