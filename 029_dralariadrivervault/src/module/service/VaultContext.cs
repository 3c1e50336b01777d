/*
 * Entity Framework context with one table of per-id counters, each a string key and the last
 * stored id. The constructor makes sure the database and that table exist before applying
 * migrations.
 */
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.vault.module.service;

public class VaultContext : DbContext
{
    public DbSet<VaultCounter> VaultCounter { get; }

    public VaultContext(DbContextOptions<VaultContext> options) : base(options)
    {
        this.Database.EnsureCreated();
        // EnsureCreated does nothing when the database already exists, so this raw SQL still adds
        // the counter table to an existing database.
        this.Database.ExecuteSqlRaw("CREATE TABLE IF NOT EXISTS 'VaultCounter' ('VaultCounterId' TEXT PRIMARY KEY, 'LastId' BIGINT)");

        this.VaultCounter = this.Set<VaultCounter>();
        this.Database.Migrate();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<VaultCounter>(entity =>
        {
            entity.HasKey(p => p.VaultCounterId);
        });
        base.OnModelCreating(modelBuilder);
    }
}

public class VaultCounter
{
    public string VaultCounterId { get; set; } = string.Empty;
    public long LastId { get; set; }
}
