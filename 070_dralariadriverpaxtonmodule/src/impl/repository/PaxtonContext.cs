using dralaria.driver.paxton.module.models.events;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.paxton.module.impl.repository;

/// <summary>
/// Database context for managing Paxton events and related data.
/// </summary>
public class PaxtonContext : DbContext
{
    /// <summary>
    /// Gets or sets the collection of last events in the database and creates the dataset.
    /// </summary>
    public DbSet<PaxtonLastEvent> LastEvents { get; set; }

    /// <summary>
    /// Creates the database if needed, runs the bundled migration script and applies migrations.
    /// </summary>
    /// <param name="options">The context options.</param>
    public PaxtonContext(DbContextOptions<PaxtonContext> options) : base(options)
    {
        // These steps run on every construction of the context, so each instance touches the
        // database and runs the script again. The script has to be safe to run more than once.
        Database.EnsureCreated();
        // The result is discarded, so this line does not change the database.
        Database.GenerateCreateScript();
        // The file is read from the application's output folder; if it is missing, construction
        // throws.
        string script = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "migration", "dralaria.driver.paxton.sql"));
        Database.ExecuteSqlRaw(script);
        LastEvents = Set<PaxtonLastEvent>();
        // Migrate is called after EnsureCreated, which creates the database without the migrations
        // history. Any migrations defined later must therefore cope with a schema that already
        // exists.
        Database.Migrate();
    }

    /// <summary>
    /// Configures the entity model during database creation.
    /// </summary>
    /// <param name="modelBuilder">The builder used to configure entity mappings.</param>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PaxtonLastEvent>(entity =>
        {
            entity.ToTable("PaxtonLastEvents");

            entity.HasKey(e => e.Id);

            entity.Property(e => e.LastEventId)
                .IsRequired();
            entity.Property(e => e.DeviceIndex)
                .IsRequired();
        });
    }

    /// <summary>
    /// Removes all stored last-event records of the given device from the database.
    /// </summary>
    /// <param name="deviceIndex">The unique device index.</param>
    public void ClearDatabase(string deviceIndex)
    {
        var  data = LastEvents.Where(x=>x.DeviceIndex == deviceIndex).ToList();
        // Skips SaveChanges when the device has no rows.
        if (data.Any())
        {
            LastEvents.RemoveRange(data);
            SaveChanges();
        }
    }
}
