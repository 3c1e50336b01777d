/*
 * An Entity Framework context that stores one row per driver id with two integer timestamps. Its
 * constructor prepares the schema before the set is used.
 */
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.rubezh_strazh_driver.module.services;

public class RubezhStrazhContext : DbContext
{

    public DbSet<RubezhStrazhDriverLogTimestamp> RubezhStrazhDriverLogTimestamp { get; }

    public RubezhStrazhContext(DbContextOptions<RubezhStrazhContext> options) : base(options)
    {
        Database.EnsureCreated();
        // EnsureCreated does nothing when the database already exists, so this statement still
        // adds the timestamp table to an older database and leaves existing rows alone.
        Database.ExecuteSqlRaw("CREATE TABLE IF NOT EXISTS 'RubezhStrazhDriverLogTimestamp' ('RubezhStrazhDriverId' TEXT PRIMARY KEY, 'AccessTimestamp' INTEGER, 'NoticeTimestamp' INTEGER);");
        // The set property has no setter, so it is bound here once.
        RubezhStrazhDriverLogTimestamp = Set<RubezhStrazhDriverLogTimestamp>();
        Database.Migrate();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<RubezhStrazhDriverLogTimestamp>()
            .HasKey(e => e.RubezhStrazhDriverId);
        
        base.OnModelCreating(modelBuilder);
    }
}

public class RubezhStrazhDriverLogTimestamp
{
    public string RubezhStrazhDriverId { get; set; }
    public long AccessTimestamp { get; set; }
    public long NoticeTimestamp { get; set; }
}
