using dralaria.driver.strelec.module.models;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.strelec.module
{
    /// <summary>
    /// The driver's own database: the last event number read from each segment's controller, keyed
    /// by the segment's name ("CoreType CoreId").
    /// </summary>
    public class StrelecContext : DbContext
    {
        public DbSet<StrelecCache> StrelecDevices { get; set; }

        public StrelecContext(DbContextOptions<StrelecContext> options) : base(options)
        {
            Database.EnsureCreated();
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<StrelecCache>().HasKey(x => x.DeviceName);
        }
    }
}
