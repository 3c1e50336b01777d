/*
 * Entity Framework Core context that stores ZKTeco devices, people, person info, time zones and
 * biometric records. The constructor prepares the database each time a context is created: it
 * calls EnsureCreated, executes the SQL script under data/migration in the application base
 * directory, binds the DbSet properties and finally calls Migrate. OnModelCreating defines the
 * keys and links: a device owns people and time zones through their Serial column, a person shares
 * its key with its info row, and biometric rows point at a person through Pin.
 */
using dralaria.driver.zkteco.module.services.repository.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Microsoft.Extensions.Options;

namespace dralaria.driver.zkteco.module.services.repository;

public class ZkContext : DbContext
{
    public DbSet<ZkTecoDevice> ZkTecoDevices { get; }
    public DbSet<ZkTecoPerson> ZkTecoPeople { get; }
    public DbSet<ZkTecoTimezone> ZkTecoTimeZones { get; }

    public DbSet<ZkTecoBioData> ZkTecoBioData { get; }


    public DbSet<ZkTecoPersonInfo> ZkTecoPersonInfo { get; }

    public ZkContext(DbContextOptions<ZkContext> options) : base(options)
    {
        // EnsureCreated builds the schema from the model only when the database does not exist
        // yet.
        base.Database.EnsureCreated();

        base.Database.GenerateCreateScript();

        // File.ReadAllText throws if the script is absent, so the context cannot be constructed
        // without it; the script is executed on every construction.
        var cmd = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "migration", "dralaria.driver.zkteco.sql"));

        Database.ExecuteSqlRaw(cmd);

        // The DbSet properties have no setter, so they are assigned here from Set<T>() rather than
        // by the base constructor.
        ZkTecoDevices = Set<ZkTecoDevice>();
        ZkTecoPeople = Set<ZkTecoPerson>();
        ZkTecoTimeZones = Set<ZkTecoTimezone>();
        ZkTecoBioData = Set<ZkTecoBioData>();
        ZkTecoPersonInfo = Set<ZkTecoPersonInfo>();


        Database.Migrate();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {

        base.OnModelCreating(modelBuilder);
        modelBuilder
         .Entity<ZkTecoDevice>(entity =>
        {
            // Serial is the device key that ZkTecoPerson.Serial and ZkTecoTimezone.Serial refer
            // to.
            entity.HasKey(p => p.Serial);
        });

        modelBuilder.Entity<ZkTecoPerson>(entity =>
        {
            entity.HasKey(p => p.Id);
            entity.Property(p => p.Id).IsRequired().ValueGeneratedOnAdd();
            entity.HasOne(o => o.Device).WithMany(d => d.People).HasForeignKey(o => o.Serial);
            // One-to-one link where ZkTecoPersonInfo.Id is both its key and the foreign key, so an
            // info row carries the same Id as its person.
            entity.HasOne(o => o.Info).WithOne(o => o.ZkTecoPerson).HasForeignKey<ZkTecoPersonInfo>(o => o.Id);
        });

        modelBuilder.Entity<ZkTecoTimezone>(entity =>
        {
            entity.HasKey(p => p.Id);
            entity.Property(p => p.Id).IsRequired().ValueGeneratedOnAdd();
            entity.HasOne(o => o.ZkDevice).WithMany(d => d.TimeZones).HasForeignKey(o => o.Serial);
        });

        modelBuilder.Entity<ZkTecoBioData>(entity =>
        {
            // Four-part key, so one row exists per UserUid, Type, No and Index combination.
            entity.HasKey(p => new
            {
                p.UserUid,
                p.Type,
                p.No,
                p.Index
            });

            entity.Property(p => p.Pin).IsRequired();

            // With no principal key given, Pin refers to the person's primary key Id.
            entity.HasOne(p => p.Person).WithMany().HasForeignKey(p => p.Pin);
        });
    }
}
