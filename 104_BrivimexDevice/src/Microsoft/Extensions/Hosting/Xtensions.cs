/*
 * Registers and resolves the device client factories in the .NET dependency injection container.
 * The host builder extensions forward to the service collection extensions inside
 * ConfigureServices. AddDevicePnPClient also registers a single IDevicePnPClient built through its
 * factory. AddDeviceClient registers only the factories, so callers create device and manager
 * clients on demand.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Brivimex.Device;
using Brivimex.Device.Commands;
using Brivimex.Device.Events;
using Brivimex.Device.Manager;
using Brivimex.Device.Manager.Commands;
using Brivimex.Device.Manager.Events;
using Brivimex.Device.PnP;
using System;

namespace Microsoft.Extensions.Hosting
{
    public static class Xtensions
    {
        public static IHostBuilder AddDevicePnPClient(this IHostBuilder @this) => @this.ConfigureServices(serviceCollection => serviceCollection.AddDevicePnPClient());

        public static IHostBuilder AddDeviceClient(this IHostBuilder @this) => @this.ConfigureServices(serviceCollection => serviceCollection.AddDeviceClient());
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class Xtensions
    {
        public static IServiceCollection AddDevicePnPClient(this IServiceCollection @this)
        {
            // TryAdd leaves any existing registration in place, so a custom factory registered
            // earlier or a repeated call is not overridden.
            @this.TryAddSingleton<IDevicePnPClientFactory, DevicePnPClientFactory>();
            // The client is built on first resolution, with the node left at its default. The
            // async Create is blocked on synchronously, so that resolution waits for Initialize
            // and rethrows any exception it raises.
            @this.TryAddSingleton(serviceProvider => serviceProvider.GetRequiredService<IDevicePnPClientFactory>().Create().GetAwaiter().GetResult());
            return @this;
        }

        public static IServiceCollection AddDeviceClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IDeviceManagerClientFactory, DeviceManagerClientFactory>();
            @this.TryAddSingleton<IDeviceClientFactory, DeviceClientFactory>();
            return @this;
        }

        public static IDevicePnPClientFactory GetDevicePnPClientFactory(this IServiceProvider @this) => @this.GetRequiredService<IDevicePnPClientFactory>();

        /// <summary>
        /// This resolves only if AddDevicePnPClient was called, otherwise GetRequiredService
        /// throws.
        /// </summary>
        public static IDevicePnPClient GetDevicePnPClient(this IServiceProvider @this) => @this.GetRequiredService<IDevicePnPClient>();

        public static IDeviceManagerClientFactory GetDeviceManagerClientFactory(this IServiceProvider @this) => @this.GetRequiredService<IDeviceManagerClientFactory>();

        public static IDeviceClientFactory GetDeviceClientFactory(this IServiceProvider @this) => @this.GetRequiredService<IDeviceClientFactory>();
    }
}
