using dralaria.driver.heart.module.extensions;
using dralaria.driver.heart.module.services.repository.models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;

namespace dralaria.driver.heart.module.services.repository
{
    public class HeartContext : DbContext
    {
        public DbSet<HeartTerminal> HeartTerminals { get; }

        public DbSet<HeartCard> HeartCards { get; }

        // The databases whose schema this process has set up.
        private static readonly HashSet<string> _created = [];

        /// <summary>
        /// Startup order, once a database: create the schema, run the SQL script from data/migration
        /// under the application folder, then apply migrations. A missing script file throws here,
        /// so no context can be built.
        /// </summary>
        public HeartContext(DbContextOptions<HeartContext> options) : base(options)
        {
            lock (_created)
            {
                if (!_created.Contains(Database.GetConnectionString()))
                {
                    Database.EnsureCreated();

                    var path = Path.Combine(AppContext.BaseDirectory, "data", "migration", "dralaria.driver.heart.sql");

                    var query = File.ReadAllText(path);

                    Database.ExecuteSqlRaw(query);

                    Database.Migrate();

                    _created.Add(Database.GetConnectionString());
                }
            }

            // The sets are assigned by hand because the properties are get-only.
            HeartTerminals = Set<HeartTerminal>();

            HeartCards = Set<HeartCard>();

            // Every save runs in its own transaction: SQLite waits out another connection's lock on
            // the shared data file at its BEGIN and COMMIT, not at the end of a lone statement.
            Database.AutoTransactionBehavior = AutoTransactionBehavior.Always;
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            modelBuilder.Entity<HeartTerminal>(entity =>
            {
                // The terminal number is the natural key, so only one row can exist per terminal.
                entity.HasKey(p => p.TerminalNumber);
            });

            modelBuilder.Entity<HeartCard>(entity =>
            {
                entity.HasKey(p => p.Id);

                // Card ids come from the database, so inserts must leave Id at 0.
                entity.Property(p => p.Id).IsRequired().ValueGeneratedOnAdd();

                entity.HasOne(o => o.Terminal).WithMany(d => d.Cards).HasForeignKey(o => o.TerminalNumber);
            });
        }
    }
}
