/*
 * Registers the hive client factories with dependency injection and offers shortcuts to resolve
 * them. The host-builder extension only forwards to the service-collection one through
 * ConfigureServices. All registrations use TryAdd, so earlier registrations of the same service
 * types are kept and repeated calls add nothing.
 */
using System;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Brivimex.Service.Hive.Node;
using Brivimex.Service.Hive.Manager;

namespace Microsoft.Extensions.Hosting
{
    /// <summary>Hive services extensions for <see cref="IHostBuilder"/>.</summary>
    public static class Xtensions
    {
        /// <summary>Adds hive services to the <see cref="IHostBuilder"/>.</summary>
        public static IHostBuilder AddHiveClients(this IHostBuilder @this) => 
            @this.ConfigureServices(serviceCollection => serviceCollection.AddHiveClients());
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    /// <summary>Hive services extensions for <see cref="IServiceCollection"/>.</summary>
    public static class Xtensions
    {
        /// <summary>Adds hive services to the <see cref="IServiceCollection"/>.</summary>
        public static IServiceCollection AddHiveClients(this IServiceCollection @this)
        {
            // Hive manager.
            @this.TryAddSingleton<IHiveManagerClientFactory, HiveManagerClientFactory>();
            // Named factory
            @this.TryAddSingleton<IFactory<IHiveManagerClient>, HiveManagerClientFactory>();
            // Each resolution of IHiveManagerClient gets a new client for the context's own node,
            // created and initialized synchronously through the IFactory registration. The two
            // TryAddSingleton lines map to separate singleton factory instances.
            @this.TryAddTransient<IHiveManagerClient>(serviceProvider => serviceProvider.GetRequiredService<IFactory<IHiveManagerClient>>().Create());

            // Hive node.
            @this.TryAddSingleton<IHiveNodeClientFactory, HiveNodeClientFactory>();

            return @this;
        }

        // Hive
        public static IHiveManagerClientFactory GetHiveManagerClientFactory(this IServiceProvider @this) => @this.GetRequiredService<IHiveManagerClientFactory>();
        /// <summary>
        /// GetRequiredService throws if AddHiveClients was not called first.
        /// </summary>
        public static IHiveManagerClient GetHiveManagerClient(this IServiceProvider @this) => @this.GetRequiredService<IHiveManagerClient>();

        // Hive  node
        public static IHiveNodeClientFactory GetHiveNodeClientFactory(this IServiceProvider @this) => @this.GetRequiredService<IHiveNodeClientFactory>();
    }
}
