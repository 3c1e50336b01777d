/*
 * Entity Framework Core context for Rubezh devices and their person, access-level and timezone
 * links, with each entity mapped by its own configuration class. The class is also its own
 * design-time factory, so EF tooling such as migrations can build a context from options returned
 * by a shared helper.
 */
using dralaria.boilerplate.common.services;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.services.db.configurations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;

namespace dralaria.driver.rubezh_08.module.services.db
{
    public class RubezhContext : DbContext, IDesignTimeDbContextFactory<RubezhContext>
    {
        public DbSet<RubezhDevice> RubezhDevices => Set<RubezhDevice>();
        public DbSet<RubezhPersonLink> RubezhPersonLinks => Set<RubezhPersonLink>();
        public DbSet<RubezhAccessLevelLink> RubezhAccessLevelLinks => Set<RubezhAccessLevelLink>();
        public DbSet<RubezhTimezoneLink> RubezhTimezoneLinks => Set<RubezhTimezoneLink>();

        /// <summary>
        /// EF design-time tooling needs this constructor to create the class as a factory; it
        /// passes no options to the base context.
        /// </summary>
        public RubezhContext()
        {
        }

        public RubezhContext(DbContextOptions<RubezhContext> options) : base(options)
        {
        }

        public RubezhContext CreateDbContext(string[] args)
        {
            // The design-time context takes its options from the shared helper, keyed by this
            // module name.
            return new RubezhContext(CommonServices.CreateDbContextOptions<RubezhContext>("dralaria.driver.rubezh_08"));
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.ApplyConfiguration(new DeviceConfiguration());
            modelBuilder.ApplyConfiguration(new PersonLinkConfiguration());
            modelBuilder.ApplyConfiguration(new AccessLevelLinkConfiguration());
            modelBuilder.ApplyConfiguration(new TimezoneLinkConfiguration());

            base.OnModelCreating(modelBuilder);
        }
    }
}
