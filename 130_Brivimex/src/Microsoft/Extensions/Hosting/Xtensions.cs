/*
 * Registers the file-manager client with dependency injection, both from a host builder and from a
 * service collection. It also adds helpers that resolve the registered factories and client.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Brivimex.Service;
using Brivimex.Service.FileManager;
using System;

namespace Microsoft.Extensions.Hosting
{
    public static class Xtensions
    {
        /// <summary>
        /// Defers registration to the service-collection extension below when the host configures
        /// its services.
        /// </summary>
        public static IHostBuilder AddFileManagerClient(this IHostBuilder @this)
            => @this.ConfigureServices(serviceCollection => serviceCollection.AddFileManagerClient());
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class Xtensions
    {
        public static IServiceCollection AddFileManagerClient(this IServiceCollection @this)
        {
            // TryAdd leaves earlier registrations in place, so calling this again changes nothing.
            // The two factory interfaces are separate registrations, so each resolves to its own
            // factory instance.
            @this.TryAddSingleton<IEndpointFactory<IFileManagerClient>, FileManagerClientFactory>();
            @this.TryAddSingleton<IFactory<IFileManagerClient>, FileManagerClientFactory>();
            // Transient, so every resolution creates a new client for the local node and
            // synchronously initializes it.
            @this.TryAddTransient(serviceProvider => serviceProvider.GetRequiredService<IFactory<IFileManagerClient>>().Create());
            return @this;
        }

        public static IEndpointFactory<IFileManagerClient> GetFileManagerBusClientEndpointFactory(this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IFileManagerClient>>();

        public static IFactory<IFileManagerClient> GetFileManagerBusClientFactory(this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IFileManagerClient>>();

        /// <summary>
        /// Resolves the transient registration, so each call returns a new client.
        /// </summary>
        public static IFileManagerClient GetFileManagerBusClient(this IServiceProvider @this)
            => @this.GetRequiredService<IFileManagerClient>();
    }
}
