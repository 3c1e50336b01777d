/*
 * Maps four entity types to tables through Entity Framework Core and prepares the database each
 * time a context is built. The constructor runs a raw SQL script read from the application's
 * data/migration folder, then binds the four getter-only sets, then applies any pending
 * migrations. OnModelCreating only declares each entity's primary key.
 */
using dralaria.driver.ixdalin.module.models;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.ixdalin.module.services
{
    public class IxdalinContext : DbContext
    {
        public DbSet<IxdalinDBDevice> IxdalinDevicesEx { get; }
        public DbSet<IxdalinDBPerson> IxdalinPeople { get; }
        public DbSet<IxdalinDBAccessLevel> IxdalinAccessLevels { get; }
        public DbSet<IxdalinDBEvent> IxdalinEvents { get; }

        public IxdalinContext(DbContextOptions<IxdalinContext> options)
            : base(options)
        {
            var script = Database.GenerateCreateScript();
            // The path is resolved against AppContext.BaseDirectory, not the working directory; if
            // the file is missing, File.ReadAllText throws and the context cannot be constructed.
            var command = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "migration", "dralaria.driver.ixdalin.sql"));
            Database.ExecuteSqlRaw(command);

            // The sets are assigned here because their properties have only getters, so the
            // constructor is the only place they can be set.
            IxdalinDevicesEx = base.Set<IxdalinDBDevice>();
            IxdalinPeople = base.Set<IxdalinDBPerson>();
            IxdalinAccessLevels = base.Set<IxdalinDBAccessLevel>();
            IxdalinEvents = base.Set<IxdalinDBEvent>();

            Database.Migrate();
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);
            modelBuilder.Entity<IxdalinDBDevice>(entity =>
            {
                // Define the primary key property
                entity.HasKey(p => p.UniqID);
            });

            modelBuilder.Entity<IxdalinDBPerson>(entity =>
            {
                // Define the primary key property
                entity.HasKey(p => p.Guid);
            });

            modelBuilder.Entity<IxdalinDBAccessLevel>(entity =>
            {
                // Define the primary key property
                entity.HasKey(p => p.Guid);
            });

            modelBuilder.Entity<IxdalinDBEvent>(entity =>
            {
                // Define the primary key property
                entity.HasKey(p => p.Uid);
            });
        }
    }
}
