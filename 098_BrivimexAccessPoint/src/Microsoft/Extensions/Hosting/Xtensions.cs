using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;
using Brivimex.AccessPoint;
using Brivimex.AccessPoint.Manager;
using Brivimex.AccessPoint.PnP;

namespace Microsoft.Extensions.Hosting
{
    using DependencyInjection;

    /// <summary>
    /// Collection of useful extensions methods on Host Builders and related
    /// </summary>
    public static class Xtensions
    {
        /// <summary>
        /// Includes in the specified host builder, the client for the Access Point PnP module.
        /// </summary>
        public static IHostBuilder AddAccessPointPnPClient(this IHostBuilder @this)
        {
            // Registers the services through ConfigureServices, so they are added when the host is
            // built rather than at this call.
            return @this.ConfigureServices(serviceCollection => serviceCollection.AddAccessPointPnPClient());
        }

        /// <summary>
        /// Includes in the host builder the client services for the AcessPoint
        /// plugin.
        /// </summary>
        public static IHostBuilder AddAccessPointClient(this IHostBuilder @this)
        {
            // Only the factories are registered here; concrete clients are created per endpoint by
            // calling the factories.
            return @this.ConfigureServices(serviceCollection => serviceCollection.AddAccessPointClient());
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    /// <summary>
    /// Collection of useful extensions methods on service provider and related
    /// classes
    /// </summary>
    public static class Xtensions
    {
        /// <summary>
        /// Includes in the service collection the standard services for the
        /// Access Point PnP Client module.
        /// </summary>
        public static IServiceCollection AddAccessPointPnPClient(this IServiceCollection @this)
        {
            // TryAdd keeps any factory registered earlier, so a caller can substitute its own
            // implementation by registering it before this call.
            @this.TryAddSingleton<IAccessPointPnPClientFactory, AccessPointPnPClientFactory>();
            // The client is created once, when first resolved, and the first resolution blocks
            // that thread until Create completes. Any exception from Create surfaces at that
            // resolution. The type argument is inferred from what Create returns.
            @this.TryAddSingleton(serviceProvider => serviceProvider
                .GetRequiredService<IAccessPointPnPClientFactory>()
                .Create()
                .GetAwaiter().GetResult());
            // Returns the same collection so calls can be chained; calling this twice adds nothing
            // new because of TryAdd.
            return @this;
        }

        /// <summary>
        /// Includes in the service collection the standard services for the
        /// AccessPoint Client module.
        /// </summary>
        public static IServiceCollection AddAccessPointClient(this IServiceCollection @this)
        {
            // Both factories are singletons, and TryAdd leaves any earlier registration of the
            // same interface in place.
            @this.TryAddSingleton<IAccessPointManagerClientFactory, AccessPointManagerClientFactory>();
            @this.TryAddSingleton<IAccessPointClientFactory, AccessPointClientFactory>();
            return @this;
        }

        /// <summary>
        /// Attempts to retrieve the IAccessPointPnPClientFactory
        /// </summary>
        public static IAccessPointPnPClientFactory GetAccessPointPnPClientFactory(this IServiceProvider @this)
        {
            // Throws if AddAccessPointPnPClient was never called, because GetRequiredService does
            // not return null.
            return @this.GetRequiredService<IAccessPointPnPClientFactory>();
        }

        /// <summary>
        /// Attempts to retrieve an IAccessPointPnPClient
        /// </summary>
        public static IAccessPointPnPClient GetAccessPointPnPClient(this IServiceProvider @this)
        {
            // Resolving this runs the blocking creation in the singleton registration the first
            // time it is requested.
            return @this.GetRequiredService<IAccessPointPnPClient>();
        }

        /// <summary>
        /// Attempts to retrieve an IAccessPointManagerClientFactory
        /// </summary>
        public static IAccessPointManagerClientFactory GetAccessPointManagerClientFactory(this IServiceProvider @this)
        {
            // Throws if AddAccessPointClient was not registered.
            return @this.GetRequiredService<IAccessPointManagerClientFactory>();
        }

        /// <summary>
        /// Attempts to retrieve a IAccessPointClientFactory
        /// </summary>
        public static IAccessPointClientFactory GetAccessPointClientFactory(this IServiceProvider @this)
        {
            // Throws if AddAccessPointClient was not registered.
            return @this.GetRequiredService<IAccessPointClientFactory>();
        }
    }
}
