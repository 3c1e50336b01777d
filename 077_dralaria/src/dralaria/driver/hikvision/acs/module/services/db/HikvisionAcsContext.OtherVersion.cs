/*
 * Entity Framework Core context that exposes one set per stored device-related entity and
 * configures how those entities relate. People, time-zone links and face libraries hang off a
 * device through its serial number and are deleted with it. Cards and picture links hang off a
 * person link through a two-part key. Card types are stored as text, and time-zone sections are
 * stored inside the time-zone row.
 */
using dralaria.driver.hikvision.acs.module.models;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.hikvision.acs.module.services.db
{
	internal class HikvisionAcsContext : DbContext
	{
		public DbSet<HikDevice> Devices => Set<HikDevice>();
		public DbSet<HikPersonLink> People => Set<HikPersonLink>();
		public DbSet<HikCardLink> Cards => Set<HikCardLink>();
		public DbSet<HikTimeZoneLink> TimeZoneLinks => Set<HikTimeZoneLink>();
		public DbSet<HikFacePictureLibrary> FacePictureLibraries => Set<HikFacePictureLibrary>();
		public DbSet<HikFacePictureLink> FacePictureLinks => Set<HikFacePictureLink>();

		public HikvisionAcsContext(DbContextOptions<HikvisionAcsContext> options) : base(options) { }

		protected override void OnModelCreating(ModelBuilder modelBuilder)
		{
			// HasPrincipalKey makes each child row reference the device's SerialNumber value, and
			// the cascade deletes those children when the device row is deleted.
			modelBuilder.Entity<HikDevice>().HasMany(d => d.People).WithOne().HasForeignKey(l => l.SerialNumber).HasPrincipalKey(d => d.SerialNumber).OnDelete(DeleteBehavior.Cascade);
			modelBuilder.Entity<HikDevice>().HasMany(d => d.Timezones).WithOne().HasForeignKey(l => l.SerialNumber).HasPrincipalKey(d => d.SerialNumber).OnDelete(DeleteBehavior.Cascade);
			modelBuilder.Entity<HikDevice>().HasMany(d => d.FacePictureLibraries).WithOne().HasForeignKey(l => l.SerialNumber).HasPrincipalKey(d => d.SerialNumber).OnDelete(DeleteBehavior.Cascade);

			// No principal key is named here, so the composite foreign key targets the person
			// link's primary key, which must have the same two parts in this order.
			modelBuilder.Entity<HikPersonLink>().HasMany(p => p.Cards).WithOne().HasForeignKey(c => new {c.EmployeeNo, c.SerialNumber}).OnDelete(DeleteBehavior.Cascade);
			modelBuilder.Entity<HikPersonLink>().HasMany(p => p.Pictures).WithOne().HasForeignKey(l => new { l.EmployeeNo, l.SerialNumber }).OnDelete(DeleteBehavior.Cascade);

			// The enum is saved by member name, so renaming a member would leave existing rows
			// with text that no longer converts.
			modelBuilder.Entity<HikCardLink>().Property(c => c.CardType).HasConversion<string>();
			// Sections become a JSON column on the time-zone row rather than a separate table, so
			// they are loaded and saved with their parent.
			modelBuilder.Entity<HikTimeZoneLink>().OwnsMany(tz => tz.Sections, x => x.ToJson());
		}
	}
}
