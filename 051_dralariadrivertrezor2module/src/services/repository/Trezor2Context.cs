/*
 * Entity Framework context for unit states keyed by unit id and for per-root event cursors keyed
 * by root uid. Every construction ensures the database exists and then runs the SQL patch script
 * from data/migration. The script therefore runs each time a context is created and must tolerate
 * repeated runs.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;
using System.IO;

namespace dralaria.driver.trezor2.module.services.repository
{
    /// <summary>
    /// Datebase context of dotnet ef
    /// </summary>
    public class Trezor2Context : DbContext
    {
        public DbSet<Trezor2Element> Trezor2Devices { get; }

        public DbSet<Trezor2EventCursor> Trezor2EventCursors { get; }

        public Trezor2Context(DbContextOptions<Trezor2Context> options) : base(options)
        {
            // Creates the database if not exists
            Database.EnsureCreated();

            // Patch databse
            var sql = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "migration", "dralaria.driver.trezor2.sql"));
            // If the script file is missing, ReadAllText throws, and no context can be created.
            Database.ExecuteSqlRaw(sql);

            // Getter
            Trezor2Devices = Set<Trezor2Element>();
            Trezor2EventCursors = Set<Trezor2EventCursor>();
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Trezor2Element>(entity =>
            {
                entity.HasKey(p => p.Id);
            });

            modelBuilder.Entity<Trezor2EventCursor>(entity =>
            {
                entity.HasKey(p => p.RootUid);
            });

            base.OnModelCreating(modelBuilder);
        }
    }
}
