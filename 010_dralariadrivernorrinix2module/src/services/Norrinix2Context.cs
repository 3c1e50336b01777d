/*
 * EF Core context for the Norrinix2System table. Each construction ensures the database exists,
 * runs the SQL script from the app's data/migration folder, then applies migrations.
 */
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.norrinix2.module.services;

public class Norrinix2Context : DbContext
{
    public Norrinix2Context(DbContextOptions<Norrinix2Context> options) : base(options)
    {
        Database.EnsureCreated();
        var script = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "migration", "dralaria.driver.norrinix2.sql"));
        Database.ExecuteSqlRaw(script);
        Norrinix2System = Set<Norrinix2System>();
        Database.Migrate();
    }

    public DbSet<Norrinix2System> Norrinix2System { get; }
}
