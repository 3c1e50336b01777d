/*
 * Entity Framework Core context for Modbus devices and units, keyed by DeviceGuid and Guid. Each
 * new instance runs the whole setup in its constructor, so every context the factory creates
 * repeats it.
 */
using dralaria.driver.modbus.module.api.models;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.modbus.module.services;

public sealed class ModbusDbContext : DbContext
{
    public DbSet<ModbusDbDevice> ModbusDevices { get; }
    public DbSet<ModbusDbUnit> ModbusUnits { get; }

    public ModbusDbContext(DbContextOptions<ModbusDbContext> options) : base(options)
    {
        // Setup order: create the database if absent, run the SQL script, bind both sets, then
        // apply migrations.
        Database.EnsureCreated();
        
        // The script is read from beside the application binaries, so a missing file makes
        // ReadAllText throw and construction fails.
        var query = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "migration", "dralaria.driver.modbus.sql"));
        Database.ExecuteSqlRaw(query); 
        
        ModbusDevices = Set<ModbusDbDevice>();
        ModbusUnits = Set<ModbusDbUnit>();
        Database.Migrate();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ModbusDbDevice>(entity =>
        {
            entity.HasKey(p => p.DeviceGuid);
        });
        
        modelBuilder.Entity<ModbusDbUnit>(entity =>
        {
            entity.HasKey(p => p.Guid);
        });
        
        base.OnModelCreating(modelBuilder);
    }
}
