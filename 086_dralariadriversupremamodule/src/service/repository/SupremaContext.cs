/*
 * EF Core context for the SupremaSystem table. Each construction prepares the database before use:
 * EnsureCreated runs first, then a SQL script from data/migration under the application directory,
 * then the column upgrade. Migrate repeats only the column upgrade and completes synchronously.
 */
using dralaria.driver.suprema.module.service.repository.configurations;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.suprema.module.service.repository;

public class SupremaContext : DbContext
{
    /// <summary>
    /// Get-only, so it is assigned in the constructor and only after the schema steps have run.
    /// </summary>
    public DbSet<SupremaSystem> SupremaSystem { get; }
    
    public SupremaContext(DbContextOptions<SupremaContext> options) : base(options)
    {
        Database.EnsureCreated();

        var filepath = Path.Combine(AppContext.BaseDirectory, "data", "migration", "dralaria.driver.suprema.sql");
        // The script runs on every construction, so it must be repeatable against an existing
        // database. If the file is missing, ReadAllText throws and the context cannot be built.
        var script = File.ReadAllText(filepath);
        Database.ExecuteSqlRaw(script);

        upgradeSchema();

        SupremaSystem = Set<SupremaSystem>();
    }

    public Task Migrate(CancellationToken token)
    {
        upgradeSchema();
        return Task.CompletedTask;
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.ApplyConfiguration(new SupremaSystemConfiguration());
    }

    /// <summary>
    /// Upgrades schema. (Nullable - safe to run on a new database already having the new schema)
    /// </summary>
    private void upgradeSchema()
    {
        // The connection belongs to the context, so it is not disposed here.
        var connection = Database.GetDbConnection();
        if (connection.State != System.Data.ConnectionState.Open)
        {
            connection.Open();
        }

        using var cmdCheck = connection.CreateCommand();
        cmdCheck.CommandText = "SELECT COUNT(*) FROM pragma_table_info('SupremaSystem') WHERE name = 'LastUserAuditDate'";
        var count = Convert.ToInt32(cmdCheck.ExecuteScalar());
        if (count > 0)
        {
            return;
        }

        Database.ExecuteSqlRaw("ALTER TABLE \"SupremaSystem\" ADD COLUMN \"LastUserAuditDate\" TEXT NULL");
    }
}
