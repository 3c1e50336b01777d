using dralaria.driver.trezor.module.models;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.trezor.module.service;

/// <summary>
/// Represents the database context for the Trezor driver. 
/// </summary>
public class TrezorContext : DbContext
{
    /// <summary>
    /// Each context instance created by the factory reruns creation, the setup script and
    /// migration, so constructing a context has database side effects and may throw on I/O or SQL
    /// failure.
    /// </summary>
    public TrezorContext(DbContextOptions<TrezorContext> options)
        : base(options)
    {
        // Create the database if it doesn't exist
        Database.EnsureCreated();

        // Set up tables if needed
        var sqlQuery = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "migration",
            "dralaria.driver.trezor.sql"));

        // The script runs on every construction of the context, so it must be safe to repeat
        // against an already populated database.
        Database.ExecuteSqlRaw(sqlQuery);

        // Add the devices in the db to the repository
        TrezorDevices = Set<TrezorElement>();

        // Migrate any update
        Database.Migrate();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Id is the key, so two elements with the same Id cannot be tracked or stored together.
        modelBuilder.Entity<TrezorElement>(entity => { entity.HasKey(p => p.Id); });
        base.OnModelCreating(modelBuilder);
    }

    /// <summary>
    /// <see cref="DbSet{TEntity}" /> property of the <see cref="TrezorContext" /> class,
    /// representing the collection of <see cref="TrezorElement" />.
    /// </summary>
    /// <remarks>
    /// This <see cref="DbSet{TEntity}" /> is used to query and save instances of <see cref="TrezorElement" />.
    /// </remarks>
    /// <seealso cref="DbSet{TEntity}" />
    /// <seealso cref="TrezorContext" />
    /// <seealso cref="TrezorElement" />
    /// <inheritdoc cref="DbSet{TEntity}" />
    public DbSet<TrezorElement> TrezorDevices { get; }
}
