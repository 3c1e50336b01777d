/*
 * Service-collection extensions that register the logical device client factory and the
 * plug-and-play client. Service-provider shortcuts resolve them and throw if they were never
 * registered.
 */
using System;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Brivimex.LogicalDevice;
using Brivimex.LogicalDevice.PnP;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class Xtensions
    {
        public static IServiceCollection AddLogicalDeviceClients(this IServiceCollection @this)
        {
            // TryAddSingleton skips registration when the service type is already present, so
            // repeated calls or an earlier custom registration are left intact.
            @this.TryAddSingleton<ILogicalDeviceClientFactory, LogicalDeviceClientFactory>();

            return @this;
        }

        public static IServiceCollection AddLogicalDevicePnPClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<ILogicalDevicePnPClientFactory, LogicalDevicePnPClientFactory>();
            // The PnP client is built on first resolve by running the factory's async Create and
            // blocking on it. GetResult rethrows a failure directly rather than wrapped in an
            // AggregateException.
            @this.TryAddSingleton<ILogicalDevicePnPClient>(serviceProvider => serviceProvider.GetRequiredService<ILogicalDevicePnPClientFactory>().Create().GetAwaiter().GetResult());

            return @this;
        }

        public static ILogicalDeviceClientFactory GetLogicalDeviceClientFactory(this IServiceProvider @this)
        {
            return @this.GetRequiredService<ILogicalDeviceClientFactory>();
        }

        public static ILogicalDevicePnPClientFactory GetLogicalDevicePnPClientFactory(this IServiceProvider @this)
        {
            return @this.GetRequiredService<ILogicalDevicePnPClientFactory>();
        }

        public static ILogicalDevicePnPClient GetLogicalDevicePnPClient(this IServiceProvider @this)
        {
            return @this.GetRequiredService<ILogicalDevicePnPClient>();
        }
    }
}
