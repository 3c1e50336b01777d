/*
 * Entity Framework Core context holding the SoldeRel devices and their branches. Its constructor
 * builds the schema itself with idempotent raw SQL, then binds the sets and runs migrations.
 */
using System.Diagnostics.CodeAnalysis;
using dralaria.driver.solderel.module.api.models;
using dralaria.driver.solderel.module.consts;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.solderel.module.services;

public class SoldeRelContext : DbContext
{
    public DbSet<SoldeRelDevice> SoldeRelDevices { get; }
    public DbSet<SoldeRelBranch> SoldeRelBranches { get; }
    
    public SoldeRelContext(DbContextOptions<SoldeRelContext> options)
        :base(options)
    {
        // EnsureCreated does nothing if the database already exists, so the IF NOT EXISTS
        // statements below still add the tables to an existing file.
        Database.EnsureCreated();
        Database.ExecuteSqlRaw(
            "CREATE TABLE IF NOT EXISTS 'SoldeRelDevices' ('SoldeRelDeviceId' TEXT NOT NULL PRIMARY KEY, 'Address' TEXT);",[]);
        // Each branch belongs to one device through SoldeRelDeviceId.
        Database.ExecuteSqlRaw(
            "CREATE TABLE IF NOT EXISTS 'SoldeRelBranches' ('SoldeRelBranchId' TEXT NOT NULL PRIMARY KEY, 'SoldeRelDeviceId' TEXT, 'ApiId' INTEGER, 'ApiName' TEXT, 'CompanyName' TEXT, 'LastId' INTEGER,    CONSTRAINT 'FK_SoldeRelBranches_SoldeRelDevices_SoldeRelDeviceId' FOREIGN KEY('SoldeRelDeviceId') REFERENCES 'SoldeRelDevices'('SoldeRelDeviceId'));",[]);
        // Indexes the foreign key used to find a device's branches.
        Database.ExecuteSqlRaw(
            "CREATE INDEX IF NOT EXISTS 'IX_SoldeRelBranches_SoldeRelDeviceId' ON 'SoldeRelBranches'('SoldeRelDeviceId');",[]);

        // The sets are get-only, so they can only be assigned here.
        SoldeRelDevices = Set<SoldeRelDevice>();
        SoldeRelBranches = Set<SoldeRelBranch>();
        Database.Migrate();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder) 
    {
        // Both keys are the Guid-style text ids written into the tables above.
        modelBuilder.Entity<SoldeRelDevice>( entity => entity.HasKey(p => p.SoldeRelDeviceId) );
        modelBuilder.Entity<SoldeRelBranch>( entity => entity.HasKey(p => p.SoldeRelBranchId) );

        base.OnModelCreating(modelBuilder);
    }
}
