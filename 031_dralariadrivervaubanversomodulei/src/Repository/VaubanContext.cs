/*
 * Entity Framework Core context that exposes the LastEvent table. Each construction first ensures
 * the database exists. It then runs the SQL script data/migration/dralaria.driver.vauban_verso.sql
 * under the application base directory, and then applies migrations. A missing script file makes
 * the constructor throw. OnModelCreating stores the event time as text with whole-second precision
 * and makes both columns required. ClearDatabase deletes every row of one device index.
 */
using System;
using System.IO;
using System.Linq;
using dralaria.driver.vauban_verso.module.impl.Repository.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.vauban_verso.module.impl.Repository
{
    public class VaubanContext : DbContext
    {
        // Veřejné vlastnosti pro přístup k tabulkám
        public DbSet<LastEvent> LastEvents { get; set; }

        public VaubanContext(DbContextOptions<VaubanContext> options) : base(options)
        {
            Database.EnsureCreated();
            Database.GenerateCreateScript();

            // Spustíme migraci
            var script = File.ReadAllText(Path.Combine(AppContext.BaseDirectory , "data" , "migration", 
                "dralaria.driver.vauban_verso.sql"));
            Database.ExecuteSqlRaw(script);

            LastEvents = Set<LastEvent>();

            Database.Migrate();
        }
        
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<LastEvent>(entity =>
            {
                entity.HasKey(e => e.Id);
                // The round trip drops fractions of a second and the DateTime kind. For example,
                // 12:00:00.750 local is stored as "…12:00:00" and read back as 12:00:00 with kind
                // Unspecified.
                entity.Property(e => e.LastEventDateTime)
                    .HasConversion(
                        v => v.ToString("yyyy-MM-dd HH:mm:ss"),
                        v => DateTime.Parse(v))
                    .IsRequired();
                entity.Property(e => e.DeviceIndex)
                    .IsRequired();
            });
        }

        public void ClearDatabase(string deviceIndex)
        {
            // ToList loads the matches first, so RemoveRange gets a fixed list. SaveChanges runs
            // only when at least one row was found.
            var itemsToRemove = LastEvents.Where(x => x.DeviceIndex == deviceIndex).ToList();
            if (itemsToRemove.Any())
            {
                LastEvents.RemoveRange(itemsToRemove);
                SaveChanges();
            }
        }
    }
}
