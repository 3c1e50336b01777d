/*
 * Holds the table of per-identifier access and notice timestamps, creating the database and table
 * when the context is constructed.
 */
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.rubezh_strazh.module.services
{
    public class RubezhStrazhContext : DbContext
    {
        public DbSet<RubezhStrazhLogTimestamp> RubezhStrazhLogTimestamp { get; }

        public RubezhStrazhContext(DbContextOptions<RubezhStrazhContext> options)
            : base(options)
        {
            Database.EnsureCreated();
            
            // EnsureCreated does nothing when the database already exists, so this statement
            // creates the table on its own when the database is already there.
            Database.ExecuteSqlRaw("CREATE TABLE IF NOT EXISTS 'RubezhStrazhLogTimestamp' ('RubezhStrazhId' TEXT PRIMARY KEY, 'AccessTimestamp' INTEGER, 'NoticeTimestamp' INTEGER);");


            // The property has no setter, so the constructor assigns it here.
            RubezhStrazhLogTimestamp = Set<RubezhStrazhLogTimestamp>();
            
            Database.Migrate();
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<RubezhStrazhLogTimestamp>().HasKey(e => e.RubezhStrazhId);

            base.OnModelCreating(modelBuilder);
        }
    }

    public class RubezhStrazhLogTimestamp
    {
        public string RubezhStrazhId { get; set; }
        
        public long AccessTimestamp { get; set; }
        
        public long NoticeTimestamp { get; set; }
    }
}
