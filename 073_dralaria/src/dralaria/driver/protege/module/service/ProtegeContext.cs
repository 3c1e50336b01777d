/*
 * Stores one counter row per site key holding the last id seen, through EF Core. The constructor
 * ensures the database and the counter table exist, binds the set, then applies migrations.
 */
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.protege.module.service
{
    public class ProtegeCounter
    {
        public string ProtegeCounterId { get; set; } = string.Empty;
        public long LastId { get; set; }
    }
    public class ProtegeContext : DbContext
    {
        public DbSet<ProtegeCounter> ProtegeCounter { get; }
        public ProtegeContext(DbContextOptions<ProtegeContext> options)
            : base(options)
        {
            _ = this.Database.EnsureCreated();
            // EnsureCreated builds nothing when the database already exists, so this statement
            // adds the table in that case. IF NOT EXISTS keeps it harmless otherwise.
            _ = this.Database.ExecuteSqlRaw($@"CREATE TABLE IF NOT EXISTS 'ProtegeCounter' ('ProtegeCounterId' TEXT PRIMARY KEY, 'LastId' BIGINT)");
            ProtegeCounter = this.Set<ProtegeCounter>();
            this.Database.Migrate();
        }
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            _ = modelBuilder.Entity<ProtegeCounter>(entity =>
            {
                _ = entity.HasKey(p => p.ProtegeCounterId);
            });
            base.OnModelCreating(modelBuilder);
        }
    }
}
