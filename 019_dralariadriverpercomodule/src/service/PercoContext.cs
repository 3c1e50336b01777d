/*
 * EF Core context over device and time-zone tables, with each time zone linked to its device by a
 * foreign key. Each construction prepares the schema first: EnsureCreated, then idempotent CREATE
 * TABLE/INDEX statements, which cover a database that already existed because EnsureCreated then
 * does nothing, then set binding, then migrations.
 */
using dralaria.driver.perco.module.services.repository.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dralaria.driver.perco.module.service
{
	public class PercoContext : DbContext
	{
		public DbSet<PercoDevice> PercoDevices { get; }

	public DbSet<PercoTimeZone> PercoTimeZones { get; }

	public PercoContext(DbContextOptions<PercoContext> options) : base(options)
		{
            Database.EnsureCreated();
            Database.ExecuteSqlRaw(@"CREATE TABLE IF NOT EXISTS 'PercoDevices' ('PercoDeviceId' TEXT NOT NULL PRIMARY KEY, 'MacAddress' TEXT, 'Address' TEXT, 'Type' TEXT, 'LastId' INTEGER,'DeviceTimeZoneOffset' TEXT);");
            Database.ExecuteSqlRaw(@"CREATE TABLE IF NOT EXISTS 'PercoTimeZones' ('PercoTimeZoneId' TEXT PRIMARY KEY, 'DevicePercoDeviceId' TEXT, 'OriginalTimeZone' TEXT, 'DeviceTimeZone' INTEGER,    CONSTRAINT 'FK_PercoTimeZones_PercoDevices_DevicePercoDeviceId' FOREIGN KEY('DevicePercoDeviceId') REFERENCES 'PercoDevices'('PercoDeviceId'));");
			Database.ExecuteSqlRaw(@"CREATE INDEX IF NOT EXISTS 'IX_PercoTimeZones_DevicePercoDeviceId' ON 'PercoTimeZones'('DevicePercoDeviceId');");
			// The set properties are get-only, so they are bound here by hand from Set<T>().
			PercoDevices = Set<PercoDevice>();
            PercoTimeZones = Set<PercoTimeZone>();
            Database.Migrate();
		}

		protected override void OnModelCreating(ModelBuilder modelBuilder)
		{
			// The keys are declared explicitly and match the primary key columns created by the
			// raw SQL above.
			modelBuilder.Entity<PercoDevice>(delegate(EntityTypeBuilder<PercoDevice> entity)
			{
				entity.HasKey(p => p.PercoDeviceId);
			});
			modelBuilder.Entity<PercoTimeZone>(delegate(EntityTypeBuilder<PercoTimeZone> entity)
			{
				entity.HasKey(p => p.PercoTimeZoneId);
			});
			base.OnModelCreating(modelBuilder);
		}
	}
}
