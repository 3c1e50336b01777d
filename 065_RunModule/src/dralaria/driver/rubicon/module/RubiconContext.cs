/*
 * Defines the stored per-device record (Guid key, Id, and the last event and state numbers) and
 * the EF Core context that holds these records. The constructor prepares the schema at once:
 * EnsureCreated, then a raw CREATE TABLE IF NOT EXISTS, then Migrate.
 */
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.rubicon.module
{
    public class RubiconDevice
    {
        public string Guid { get; set; }
        public string Id { get; set; }
        public int LastEventNum { get; set; }
        public int LastStateNum { get; set; }
    }

    public class RubiconContext : DbContext
    {
        public DbSet<RubiconDevice> RubiconDevices { get; }

        public RubiconContext(DbContextOptions<RubiconContext> options) : base(options)
        {
            Database.EnsureCreated();
            // EnsureCreated does nothing when the database already exists, so this statement adds
            // the table to an existing file that lacks it.
            Database.ExecuteSqlRaw(@"CREATE TABLE IF NOT EXISTS 'RubiconDevices' ('Guid' TEXT PRIMARY KEY, 'Id' TEXT, 'LastEventNum' INTEGER, 'LastStateNum' INTEGER)");
            RubiconDevices = Set<RubiconDevice>();

            Database.Migrate(); // Apply any pending migrations
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Guid is the key, which matches the primary key in the raw table definition.
            modelBuilder.Entity<RubiconDevice>(entity => { entity.HasKey(p => p.Guid); });

            base.OnModelCreating(modelBuilder);
        }
    }
}
