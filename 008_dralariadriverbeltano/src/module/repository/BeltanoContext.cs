/*
 * Entity Framework context with person and timezone tables, each keyed by the Beltano id string.
 * It also serves as its own design-time factory: it builds options for the name
 * "dralaria.driver.beltano" through CommonServices.
 */
using dralaria.boilerplate.common.services;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.beltano.module.repository;

public class BeltanoContext : DbContext, IDesignTimeDbContextFactory<BeltanoContext>
{
    public DbSet<BeltanoPersonEntity> Persons { set; get; } = null!;

    public DbSet<BeltanoTimezoneEntity> Timezones { set; get; } = null!;
    
    /// <summary>
    /// Design-time tooling creates the factory through this parameterless constructor.
    /// </summary>
    public BeltanoContext()
    {
    }

    public BeltanoContext(DbContextOptions<BeltanoContext> options)
        : base(options)
    {
    }

    public BeltanoContext CreateDbContext(string[] args)
    {
        var dbOptions = CommonServices.CreateDbContextOptions<BeltanoContext>("dralaria.driver.beltano");
        return new BeltanoContext(dbOptions);
    }
    
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<BeltanoTimezoneEntity>(entity =>
        {
            // With the Beltano id as primary key, saving a second row with the same id fails.
            entity.HasKey(e => e.StringBeltanoId);
        });
        
        modelBuilder.Entity<BeltanoPersonEntity>(entity =>
        {
            // The same key rule applies to persons: one row per Beltano id.
            entity.HasKey(e => e.StringBeltanoId);
        });
        
        base.OnModelCreating(modelBuilder);
    }
}
