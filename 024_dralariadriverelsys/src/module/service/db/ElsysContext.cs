/*
 * Entity Framework Core context holding controllers, devices and four kinds of link entities, with
 * each entity's mapping supplied by a separate configuration class. The same class also acts as
 * its own design-time factory, so the EF tools can build an instance through CreateDbContext.
 */
using dralaria.boilerplate.common.services;
using dralaria.driver.elsys.module.service.db.configurations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;

namespace dralaria.driver.elsys.module.service.db;

internal class ElsysContext : DbContext, IElsysContextSet, IDesignTimeDbContextFactory<ElsysContext>
{
    /// <summary>
    /// Each property calls Set&lt;T&gt;() on every access and returns the context's set for that
    /// entity type.
    /// </summary>
    public DbSet<ElsysController> ElsysControllers => Set<ElsysController>();
    public DbSet<ElsysDevice> ElsysDevices => Set<ElsysDevice>();
    public DbSet<ElsysCardLink> ElsysCardLinks => Set<ElsysCardLink>();
    public DbSet<ElsysAccessLevelLink> ElsysAccessLevelLinks => Set<ElsysAccessLevelLink>();
    public DbSet<ElsysTimeBlockLink> ElsysTimeblockLinks => Set<ElsysTimeBlockLink>();
    public DbSet<ElsysHolidayLink> ElsysHolidayLinks => Set<ElsysHolidayLink>();

    #region common

    /// <summary>
    /// This parameterless constructor lets the design-time tooling create the class before it calls
    /// CreateDbContext.
    /// </summary>
    public ElsysContext()
    {
    }

    public ElsysContext(DbContextOptions<ElsysContext> options) : base(options)
    {
    }

    #endregion

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // All six configurations are applied before the base call, and each entity type is
        // configured once.
        modelBuilder.ApplyConfiguration(new ControllerConfiguration());
        modelBuilder.ApplyConfiguration(new DeviceConfiguration());
        modelBuilder.ApplyConfiguration(new TimeBlockLinkConfiguration());
        modelBuilder.ApplyConfiguration(new AccessLevelLinkConfiguration());
        modelBuilder.ApplyConfiguration(new CardLinkConfiguration());
        modelBuilder.ApplyConfiguration(new HolidayLinkConfiguration());

        base.OnModelCreating(modelBuilder);
    }

    public ElsysContext CreateDbContext(string[] args)
    {
        // The args parameter is ignored, and options come only from the shared helper using the
        // driver's name string.
        DbContextOptions<ElsysContext> options = CommonServices.CreateDbContextOptions<ElsysContext>("dralaria.driver.elsys");
        return new ElsysContext(options);
    }
}
