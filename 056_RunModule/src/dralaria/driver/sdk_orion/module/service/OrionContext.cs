/*
 * Entity Framework Core context for the Orion driver's tables: device records and link tables for
 * persons, access levels and timezones, each mapped by its own configuration class. It also acts
 * as its own design-time factory, so EF tooling can build it with options from CommonServices for
 * the driver's assembly name.
 */
using dralaria.boilerplate.common.services;
using dralaria.driver.sdk_orion.module.models;
using dralaria.driver.sdk_orion.module.services.db.configurations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;

namespace dralaria.driver.sdk_orion.module.service
{
    public class OrionContext : DbContext, IDesignTimeDbContextFactory<OrionContext>
    {
        public DbSet<OrionDevice> OrionDevices => Set<OrionDevice>();

        public DbSet<OrionPersonLink> OrionPersonLinks => Set<OrionPersonLink>();
        public DbSet<OrionAccessLevelLink> OrionAccessLevelLinks => Set<OrionAccessLevelLink>();
        public DbSet<OrionTimezoneLink> OrionTimezoneLinks => Set<OrionTimezoneLink>();

        /// <summary>
        /// EF design-time tools create the factory type through this constructor before calling
        /// CreateDbContext.
        /// </summary>
        public OrionContext() { }

        public OrionContext(DbContextOptions<OrionContext> options)
            : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Each entity's mapping comes from its configuration class; the base call runs after
            // them.
            modelBuilder.ApplyConfiguration(new DeviceConfiguration());

            modelBuilder.ApplyConfiguration(new PersonLinkConfiguration());
            modelBuilder.ApplyConfiguration(new AccessLevelLinkConfiguration());
            modelBuilder.ApplyConfiguration(new TimezoneLinkConfiguration());

            base.OnModelCreating(modelBuilder);
        }

        /// <summary>
        /// Command-line args are ignored; each call returns a new context.
        /// </summary>
        public OrionContext CreateDbContext(string[] args)
        {
            return new OrionContext(CommonServices.CreateDbContextOptions<OrionContext>("dralaria.driver.sdk_orion"));
        }
    }
}
