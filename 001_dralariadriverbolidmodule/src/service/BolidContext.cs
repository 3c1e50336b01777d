/*
 * Entity Framework Core context for the driver's database: it exposes the device, person, access
 * level and time zone link tables and applies one configuration class per entity when the model is
 * built. It also acts as its own design-time factory, so tooling can create it through
 * CreateDbContext with options that CommonServices builds for the driver name.
 */
using dralaria.boilerplate.common.services;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.services.db.configurations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;

namespace dralaria.driver.bolid.module.service
{
    public class BolidContext : DbContext, IDesignTimeDbContextFactory<BolidContext>
    {
        public DbSet<BolidDevice> BolidDevices => Set<BolidDevice>();

        public DbSet<BolidPersonLink> BolidPersonLinks => Set<BolidPersonLink>();

        public DbSet<BolidAccessLevelLink> BolidAccessLevelLinks => Set<BolidAccessLevelLink>();

        public DbSet<BolidTimeZoneLink> BolidTimeZoneLinks => Set<BolidTimeZoneLink>();

        /// <summary>
        /// Parameterless constructor lets design-time tooling create an instance and reach
        /// CreateDbContext; the discard assignment only gives the expression body a statement.
        /// </summary>
        public BolidContext() => _ = 0;

        public BolidContext(DbContextOptions<BolidContext> options) : base(options) => _ = 0;

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.ApplyConfiguration(new DeviceConfiguration());
            modelBuilder.ApplyConfiguration(new PersonLinkConfiguration());
            modelBuilder.ApplyConfiguration(new AccessLevelLinkConfiguration());
            modelBuilder.ApplyConfiguration(new TimeZoneLinkConfiguration());

            base.OnModelCreating(modelBuilder);
        }

        public BolidContext CreateDbContext(string[] args) =>
            new(CommonServices.CreateDbContextOptions<BolidContext>("dralaria.driver.bolid"));
    }
}
