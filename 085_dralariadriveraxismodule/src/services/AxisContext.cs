/*
 * Entity Framework Core context for the driver's stored records: events, people, time zones,
 * access points, access profiles and credentials. Each construction first runs the SQL script
 * found under data/migration in the application folder. It then binds the six sets and applies
 * pending migrations, so creating a context touches the database every time. OnModelCreating gives
 * each entity a single-property primary key.
 */
using Microsoft.EntityFrameworkCore;
using dralaria.driver.axis.module;
using dralaria.driver.axis.module.models;

namespace dralaria.driver.axis.module.services;

public class AxisContext : DbContext
{
    public DbSet<AxisDBEvent> AxisEvents { get; }
    public DbSet<AxisDBPerson> AxisPeople { get; }
    public DbSet<AxisDBTimeZone> AxisTimeZones { get; }
    public DbSet<AxisDBAccessPoint> AxisAccessPoints { get; }
    public DbSet<AxisDBAccessProfile> AxisAccessProfiles { get; }
    public DbSet<AxisDBCredential> AxisCredentials { get; }

    public AxisContext(DbContextOptions<AxisContext> options) : base(options)
    {
        var s = Database.GenerateCreateScript();
        // The script is read from the output folder on each construction; if the file is absent,
        // File.ReadAllText throws and the context cannot be created.
        var commands = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "migration", "dralaria.driver.axis.sql"));
        Database.ExecuteSqlRaw(commands);

        // The set properties have no setter, so they are filled here from Set.
        AxisEvents = Set<AxisDBEvent>();
        AxisPeople = Set<AxisDBPerson>();
        AxisTimeZones = Set<AxisDBTimeZone>();
        AxisAccessPoints = Set<AxisDBAccessPoint>();
        AxisAccessProfiles = Set<AxisDBAccessProfile>();
        AxisCredentials = Set<AxisDBCredential>();

        Database.Migrate();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);

        modelBuilder.Entity<AxisDBEvent>(entity =>
        {
            entity.HasKey(p => p.Uid);
        });

        modelBuilder.Entity<AxisDBPerson>(entity =>
        {
            entity.HasKey(p => p.UserId);
        });

        modelBuilder.Entity<AxisDBTimeZone>(entity =>
        {
            entity.HasKey(p => p.Token);
        });

        modelBuilder.Entity<AxisDBAccessPoint>(entity =>
        {
            entity.HasKey(p => p.Uid);
        });

        modelBuilder.Entity<AxisDBAccessProfile>(entity =>
        {
            entity.HasKey(p => p.Token);
        });

        modelBuilder.Entity<AxisDBCredential>(entity =>
        {
            entity.HasKey(p => p.CredentialId);
        });

    }
}
