/*
 * Lets a host builder register the SSDP client by running the service-collection AddSsdpClient
 * inside ConfigureServices.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Brivimex.Service.SSDP.Client;

namespace Microsoft.Extensions.Hosting
{
    public static class Xtensions
    {
        public static IHostBuilder AddSsdpClient(this IHostBuilder @this)
        {
            return @this.ConfigureServices(serviceCollection => serviceCollection.AddSsdpClient());
        }
    }
}
