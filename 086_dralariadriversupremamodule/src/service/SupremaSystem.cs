/*
 * Persists, through EF Core, one record per Uid holding a Guid and the last event index;
 * constructing the context creates the database and table if missing.
 */
using System;
using System.Text.Json;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.suprema.module.service;

public class SupremaSystem
{
	public string Uid { get; set; }
	public Guid Guid { get; set; }
	public long LastEventIndex { get; set; }
}

public class SupremaContext : DbContext
{
    public DbSet<SupremaSystem> Systems { get; private set; }
    public SupremaContext(DbContextOptions<SupremaContext> options)
        : base(options)
    {
        Database.EnsureCreated();
        // EnsureCreated does nothing when the database already exists, so this statement adds the
        // table to an existing database that lacks it.
        Database.ExecuteSqlRaw(
            "CREATE TABLE IF NOT EXISTS 'SupremaSystem' " +
            "('Uid' NVARCHAR(40) NOT NULL PRIMARY KEY, " +
            "'Guid' NVARCHAR(38) NOT NULL, " +
            "'LastEventIndex' INTEGER NOT NULL);");
        Database.Migrate();
    }
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        var systems = modelBuilder.Entity<SupremaSystem>().ToTable("SupremaSystem");
        // Uid is the key, so each Uid has at most one row.
        systems.HasKey(p => p.Uid);
        systems.Property(p => p.Guid).IsRequired();
    }
}
