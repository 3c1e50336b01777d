/*
 * Entity Framework Core context for the driver's stored systems and its person, card, pass and
 * access-level links. Each entity's mapping comes from its own configuration class, applied in
 * OnModelCreating. The class is also its own design-time factory, so EF tooling can build it with
 * options from the shared helper.
 */
using dralaria.driver.bastion3.module.services.repository.configurations;
using dralaria.boilerplate.common.services;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;

namespace dralaria.driver.bastion3.module.services.repository;

public class Bastion3Context : DbContext, IDesignTimeDbContextFactory<Bastion3Context>
{
    public DbSet<Bastion3System> Bastion3Systems => Set<Bastion3System>();
    public DbSet<BastionPersonLink> BastionPersonLinks => Set<BastionPersonLink>();
    public DbSet<BastionCardLink> BastionCardLinks => Set<BastionCardLink>();
    public DbSet<BastionPassLink> BastionPassLinks => Set<BastionPassLink>();
    public DbSet<BastionAccessLevelLink> BastionAccessLevelLinks => Set<BastionAccessLevelLink>();
    
    /// <summary>
    /// The parameterless constructor lets design-time tooling create the factory instance.
    /// </summary>
    public Bastion3Context()
    {
    }
    
    public Bastion3Context(DbContextOptions<Bastion3Context> options) : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.ApplyConfiguration(new Bastion3SystemConfiguration());
        modelBuilder.ApplyConfiguration(new BastionPersonLinkConfiguration());
        modelBuilder.ApplyConfiguration(new BastionCardLinkConfiguration());
        modelBuilder.ApplyConfiguration(new BastionPassLinkConfiguration());
        modelBuilder.ApplyConfiguration(new BastionAccessLevelLinkConfiguration());
        
        base.OnModelCreating(modelBuilder);
    }

    public Bastion3Context CreateDbContext(string[] args)
    {
        // The args are ignored; the options come from the shared helper, keyed by this name.
        return new Bastion3Context(CommonServices.CreateDbContextOptions<Bastion3Context>("dralaria.driver.bastion3"));
    }
}
