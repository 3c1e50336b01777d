/*
 * Registers Entity Framework Core contexts backed by SQLite files in the folder named by the
 * NGP_IXRAREN_DATA_PATH environment variable, with every connection opened in ReadWriteCreate
 * mode. AddDbContext and AddDbContextFactory both point at dralaria_data.db.
 * AddSplitDbContextFactory and CreateDbContextOptions use a file named after the given assembly,
 * so each assembly gets its own database. CreateDbContextOptions builds options outside dependency
 * injection and also directs migrations to that assembly. Each registration method returns the
 * collection it was given.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Data.Sqlite;

namespace dralaria.boilerplate.common.services
{
    public static class CommonServices
    {      
         public static IServiceCollection AddDbContext<T>(IServiceCollection services, IConfiguration configuration) where T : DbContext
         {
            // If NGP_IXRAREN_DATA_PATH is unset, the null concatenates as empty and the path becomes
            // "/dralaria_data.db". ReadWriteCreate creates the file when it does not exist.
            var connectionString = new SqliteConnectionStringBuilder("Data Source=" + Environment.GetEnvironmentVariable("NGP_IXRAREN_DATA_PATH") + "/dralaria_data.db;") { Mode = SqliteOpenMode.ReadWriteCreate }.ToString();
                
            // The context itself is transient, so each resolution gets a new instance, while its
            // options are registered as scoped.
            services.AddDbContext<T>(options =>
            {
                options.UseSqlite(connectionString);
            }, ServiceLifetime.Transient, ServiceLifetime.Scoped);

            return services;
         }

        public static IServiceCollection AddDbContextFactory<TContext>(IServiceCollection services, IConfiguration configuration) where TContext : DbContext
        {
            // Same connection string as AddDbContext, so contexts from this factory and from
            // AddDbContext work on one file.
            var connectionString = new SqliteConnectionStringBuilder("Data Source=" + Environment.GetEnvironmentVariable("NGP_IXRAREN_DATA_PATH") + "/dralaria_data.db;") { Mode = SqliteOpenMode.ReadWriteCreate }.ToString();
                
            // A singleton factory on the same dralaria_data.db file; callers create and dispose
            // their own contexts from it.
            services.AddDbContextFactory<TContext>(options =>
            {
                options.UseSqlite(connectionString);
            }, ServiceLifetime.Singleton);

            return services;
        }

        /// <summary>
        /// With NGP_IXRAREN_DATA_PATH set to "/data" and assemblyName "Orders", the data source
        /// becomes "/data/Orders.db".
        /// </summary>
        public static IServiceCollection AddSplitDbContextFactory<TContext>(string assemblyName, IServiceCollection services, IConfiguration configuration) where TContext : DbContext
        {
            var connectionString = new SqliteConnectionStringBuilder($"Data Source={Environment.GetEnvironmentVariable("NGP_IXRAREN_DATA_PATH") + $"/{assemblyName}.db;"}") { Mode = SqliteOpenMode.ReadWriteCreate }.ToString();
                
            services.AddDbContextFactory<TContext>(options =>
            {
                options.UseSqlite(connectionString);
            }, ServiceLifetime.Singleton);

            return services;
        }

        public static DbContextOptions<T> CreateDbContextOptions<T>(string assemblyName) where T : DbContext
         {
            var connectionString = new SqliteConnectionStringBuilder($"Data Source={Environment.GetEnvironmentVariable("NGP_IXRAREN_DATA_PATH") + $"/{assemblyName}.db;"}") { Mode = SqliteOpenMode.ReadWriteCreate }.ToString();
        
            // Create a custom DbContext options builder
            var optionsBuilder = new DbContextOptionsBuilder<T>();
            // Migrations are looked up in the assembly whose name also names the database file, so
            // that assembly's migrations apply to its own file.
            optionsBuilder.UseSqlite(connectionString, opt =>
            {
                opt.MigrationsAssembly(assemblyName); // Specify the assembly name here
            });

            // Only the options are returned and nothing is registered, so the caller constructs
            // the context with them.
            return optionsBuilder.Options;
        }
    }
}
