/*
 * Registers the archive client with dependency injection, from either a host builder or a service
 * collection, and adds lookup helpers on IServiceProvider.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Microsoft.Extensions.Hosting
{
    public static class Xtensions
    {
        /// <summary>
        /// Defers to the IServiceCollection overload inside ConfigureServices, so registration
        /// happens when the host builds its services.
        /// </summary>
        public static IHostBuilder AddArchiveClient(this IHostBuilder @this) 
            => @this.ConfigureServices(serviceCollection => serviceCollection.AddArchiveClient());
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    using Microsoft.Extensions.DependencyInjection.Extensions;
    using Brivimex.Service;
    using Brivimex.Service.Archive;

    public static class Xtensions
    {
        public static IServiceCollection AddArchiveClient(this IServiceCollection @this)
        {
            // TryAdd keeps any existing registration for these service types, so calling this
            // twice leaves the first registration in effect.
            @this.TryAddSingleton<IEndpointFactory<IArchiveClient>, ArchiveClientFactory>();
            @this.TryAddSingleton<IFactory<IArchiveClient>, ArchiveClientFactory>();
            // Transient, so every resolution calls the parameterless factory Create and gets a new
            // client bound to the service's own node.
            @this.TryAddTransient<IArchiveClient>(serviceProvider => serviceProvider.GetRequiredService<IFactory<IArchiveClient>>().Create());
            return @this;
        }

        public static IEndpointFactory<IArchiveClient> GetArchiveClientEndpointFactory(this IServiceProvider @this)
            => @this.GetRequiredService<IEndpointFactory<IArchiveClient>>();

        public static IFactory<IArchiveClient> GetArchiveClientFactory(this IServiceProvider @this)
            => @this.GetRequiredService<IFactory<IArchiveClient>>();

        public static IArchiveClient GetArchiveClient(this IServiceProvider @this)
            => @this.GetRequiredService<IArchiveClient>();
    }
}
