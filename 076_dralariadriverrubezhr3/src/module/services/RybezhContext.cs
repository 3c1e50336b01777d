/*
 * Entity Framework context that stores one EventId per RubezhUrl, keyed by the URL. The
 * constructor prepares the database before it returns, so every new context runs these setup
 * steps.
 */
using Microsoft.EntityFrameworkCore;

using dralaria.driver.rubezh_r3.module.api.models;

namespace dralaria.driver.rubezh_r3.module.services;

public class RybezhContext : DbContext
{
    public DbSet<RubezhDB> RubezhDBs { get; }

    public RybezhContext(DbContextOptions<RybezhContext> options) : base(options)
    {
        Database.EnsureCreated();
        // Creates the table by hand when it is absent; its RubezhUrl primary key matches the
        // HasKey setting below.
        Database.ExecuteSqlRaw("CREATE TABLE IF NOT EXISTS 'RubezhDBs' ('RubezhUrl' TEXT NOT NULL PRIMARY KEY, 'EventId' INTEGER );");
        RubezhDBs = Set<RubezhDB>();

        Database.Migrate();
    }


    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<RubezhDB>(entity =>
        {
            entity.HasKey(p => p.RubezhUrl);
        });

        base.OnModelCreating(modelBuilder);
    }
}
