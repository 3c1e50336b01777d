using dralaria.driver.norrinix.module.model;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.norrinix.module;

/// <summary>
/// Creates the schema when the context is constructed, so each new context touches the database.
/// </summary>
public class SphinxContext : DbContext
{
    public DbSet<SphinxDevice> NorrinixDevices { get; }

    public SphinxContext(DbContextOptions<SphinxContext> options) : base(options)
    {
        Database.EnsureCreated();
#pragma warning disable EF1002
        // The NorrinixDevices table is also created by raw SQL in case EnsureCreated left it out; IF
        // NOT EXISTS keeps the call repeatable.
        Database.ExecuteSqlRaw("CREATE TABLE IF NOT EXISTS 'NorrinixDevices' ('Id' TEXT PRIMARY KEY, 'LastEventId' INTEGER)");
#pragma warning restore EF1002
        NorrinixDevices = this.Set<SphinxDevice>();
        Database.Migrate();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SphinxDevice>(entity =>
        {
            entity.HasKey(p => p.Id);
        });
        base.OnModelCreating(modelBuilder);
    }
}
