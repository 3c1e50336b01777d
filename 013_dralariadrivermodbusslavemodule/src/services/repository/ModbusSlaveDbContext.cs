/*
 * Entity Framework Core context for stored slave devices and their holding registers, with
 * SQLite-specific column settings. Each construction prepares the database before the sets are
 * used, and the model maps each device to many registers.
 */
using System.IO;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.modbus_slave.module.services.repository;

public sealed class ModbusSlaveDbContext : DbContext
{
    public DbSet<ModbusSlaveDbDevice> ModbusSlaveDevices { get; }
    public DbSet<ModbusSlaveDbHoldingRegister> ModbusSlaveHoldingRegisters { get; }

    public ModbusSlaveDbContext(DbContextOptions<ModbusSlaveDbContext> options)
        : base(options)
    {
        // The schema is ensured first, then the SQL script under data/migration beside the
        // binaries is run; if that file is missing, ReadAllText throws and the context cannot be
        // built.
        Database.EnsureCreated();
        var script = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "migration",
            "dralaria.driver.modbus_slave.sql"));
        Database.ExecuteSqlRaw(script);

        ModbusSlaveDevices = Set<ModbusSlaveDbDevice>();
        ModbusSlaveHoldingRegisters = Set<ModbusSlaveDbHoldingRegister>();

        Database.Migrate();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);

        modelBuilder.Entity<ModbusSlaveDbDevice>(entity =>
        {
            entity.ToTable("Device");

            entity.HasKey(e => e.Id);
            entity.Property(e => e.Id)
                .HasColumnType("TEXT")
                .IsRequired();
            entity.Property(e => e.Address)
                .IsRequired(false)
                .HasAnnotation("Sqlite:Autoincrement", false);

            // The filtered unique index stops two devices from sharing an address but lets any
            // number leave it null.
            entity.HasIndex(e => e.Address)
                .IsUnique()
                .HasFilter("Address IS NOT NULL");
        });

        modelBuilder.Entity<ModbusSlaveDbHoldingRegister>(entity =>
        {
            entity.ToTable("HoldingRegister");

            entity.HasKey(e => e.Id);
            entity.Property(e => e.Address)
                .IsRequired();
            entity.Property(e => e.Value)
                .IsRequired();

            // Deleting a device also deletes its holding registers.
            entity.HasOne(e => e.Device)
                .WithMany(d => d.HoldingRegisters)
                .HasForeignKey(e => e.DeviceId)
                .HasPrincipalKey(d => d.Id)
                .OnDelete(DeleteBehavior.Cascade);
        });
    }
}
