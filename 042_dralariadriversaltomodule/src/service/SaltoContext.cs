using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.salto.module.service;

/// <summary>
/// Database context for managing Salto-related data persistence using Entity Framework Core.
/// Handles database operations for SQLite storage of Salto event reader state.
/// </summary>
public class SaltoContext : DbContext
{
    public DbSet<SaltoLastEvent> SaltoLastEvent { get; }
    /// <summary>
    /// Initializes a new instance of the <see cref="SaltoContext"/> class with specified database options.
    /// Ensures database creation and applies any pending migrations to keep schema current.
    /// </summary>
    /// <param name="options">The database context options containing connection string and configuration settings.</param>
    public SaltoContext(DbContextOptions<SaltoContext> options) : base(options)
    {
        Database.EnsureCreated();
        // EnsureCreated does nothing when the database already exists, so this statement adds the
        // table to an older database; IF NOT EXISTS lets it run on every later construction.
        this.Database.ExecuteSqlRaw("CREATE TABLE IF NOT EXISTS 'SaltoLastEvent' ('SaltoServerId' TEXT PRIMARY KEY, 'LastEventDateTime' TEXT, 'LastEventID' INTEGER)");
        this.SaltoLastEvent = Set<SaltoLastEvent>();
        Database.Migrate();
    }

    /// <summary>
    /// Configures the Entity Framework model for Salto-related tables.
    /// Sets up primary keys and other entity relationships for the database.
    /// </summary>
    /// <param name="modelBuilder">Entity Framework model builder instance for configuring database schema</param>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SaltoLastEvent>(entity =>
        {
            // The server id is the key, so each server keeps one row, matching the table's primary
            // key.
            entity.HasKey(p => p.SaltoServerId);
        });
        base.OnModelCreating(modelBuilder);
    }
}
