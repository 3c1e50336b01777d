/*
 * Entity Framework context for the stored online state of each binary input, with one row per
 * instance.
 */
using Microsoft.EntityFrameworkCore;
using System.IO;

namespace dralaria.driver.bacnet_server.module.services.repository;

public class BacnetServerContext : DbContext
{
  public DbSet<BacnetBinaryInputState> BacnetBinaryInputStates { get; }

  /// <summary>
  /// Each construction ensures the database exists, runs the SQL script from data/migration under
  /// the app's base directory, then applies migrations; a missing script file makes
  /// File.ReadAllText throw.
  /// </summary>
  public BacnetServerContext(DbContextOptions<BacnetServerContext> options) : base(options)
  {
    Database.EnsureCreated();
    string migrationSql = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "migration", "dralaria.driver.bacnet_server.sql"));
    Database.ExecuteSqlRaw(migrationSql);
    BacnetBinaryInputStates = Set<BacnetBinaryInputState>();
    Database.Migrate();
  }

  protected override void OnModelCreating(ModelBuilder modelBuilder)
  {
    base.OnModelCreating(modelBuilder);

    modelBuilder.Entity<BacnetBinaryInputState>(entity =>
    {
      entity.ToTable("BinaryInputState");
      entity.HasKey(e => e.Id);
      // The unique index on Instance allows at most one stored state per binary input.
      entity.HasIndex(e => e.Instance).IsUnique();

      entity.Property(e => e.Instance).IsRequired();
      entity.Property(e => e.IsOnline).IsRequired();
      entity.Property(e => e.LastUpdated).IsRequired();
    });
  }
}
