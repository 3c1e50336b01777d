/*
 * Host-builder shortcuts that defer to the service-collection extensions through
 * ConfigureServices, so the registrations happen when the host builds its services rather than at
 * the call.
 */
using Microsoft.Extensions.DependencyInjection;
using Brivimex.LogicalDevice;

namespace Microsoft.Extensions.Hosting
{
    public static class Xtensions
    {
        public static IHostBuilder AddLogicalDeviceClients(this IHostBuilder @this)
        {
            return @this.ConfigureServices(serviceCollection => serviceCollection.AddLogicalDeviceClients());
        }

        public static IHostBuilder AddLogicalDevicePnPClient(this IHostBuilder @this)
        {
            return @this.ConfigureServices(serviceCollection => serviceCollection.AddLogicalDevicePnPClient());
        }
    }
}
