/*
 * Holds the driver's persons, devices, person details and timezones in EF Core. Building a context
 * prepares the database first: it creates the schema if absent, then runs a bundled SQL script.
 * OnModelCreating maps each entity to its table and sets up the links between entities.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using static dralaria.driver.biosmart2.module.consts.DriverConsts;

namespace dralaria.driver.biosmart2.module.service.db_models;

public class BioSmartContext : DbContext
{
    public DbSet<BioSmartPersonEntity> Persons { get; set; }

    public DbSet<BioSmartDeviceEntity> Devices { get; set; }

    public DbSet<BioSmartPersonInfoEntity> PersonsInfo { get; set; }

    public DbSet<BioSmartTimezoneEntity> TimeZones { get; set; }

    public BioSmartContext(
        DbContextOptions<BioSmartContext> options) : base(options)
    {
        // EnsureCreated does nothing when the database already exists, so the script below runs on
        // every construction and must tolerate tables and rows that are already there.
        Database.EnsureCreated();

        // The script is read from the application's base directory; if the file is missing,
        // ReadAllText throws and the context cannot be built.
        string sql = File.ReadAllText(
            Path.Combine(AppContext.BaseDirectory,
                "data", "migration", "dralaria.driver.biosmart2.sql"));

        Database.ExecuteSqlRaw(sql);

        // Инициализируем свойства напрямую без использования свойства Model
        Persons = Set<BioSmartPersonEntity>();
        Devices = Set<BioSmartDeviceEntity>();
        PersonsInfo = Set<BioSmartPersonInfoEntity>();
        TimeZones = Set<BioSmartTimezoneEntity>();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);

        modelBuilder.Entity<BioSmartPersonInfoEntity>(entity =>
        {
            entity.ToTable("BioSmartPersonInfo");
            entity.HasKey(e => e.PersonId);
        });

        modelBuilder.Entity<BioSmartPersonEntity>(entity =>
        {
            entity.ToTable("BioSmartPerson");

            // Ids are supplied by the caller rather than generated, so two persons with the same
            // Id collide on the key.
            entity.Property(e => e.Id)
                .ValueGeneratedNever();

            entity.HasKey(e => e.Id);

            // No join entity is configured, so EF Core creates a join table for this many-to-many
            // link by convention.
            entity.HasMany(e => e.Devices)
                .WithMany(e => e.Persons);

            // PersonId is both the key and the foreign key of the info table, which allows at most
            // one info row per person.
            entity.HasOne(e => e.Info)
                .WithOne(e => e.Person)
                .HasForeignKey<BioSmartPersonInfoEntity>(e => e.PersonId);
        });

        modelBuilder.Entity<BioSmartTimezoneEntity>(entity =>
        {
            entity.ToTable("BioSmartTimezone");

            entity.Property(e => e.Id)
                .ValueGeneratedNever();

            entity.HasKey(e => e.Id);

            entity.HasMany(e => e.Devices)
                .WithMany(e => e.Timezones);
        });

        modelBuilder.Entity<BioSmartDeviceEntity>(entity =>
        {
            entity.ToTable("BioSmartDevice");

            // Devices are keyed by their unsigned serial number.
            entity.HasKey(e => e.Serial);
        });
    }
}
