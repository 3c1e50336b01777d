/*
 * Lets a host builder add the dtr manager client registrations by running the service-collection
 * extension inside ConfigureServices.
 */
using Microsoft.Extensions.DependencyInjection;

using Brivimex.Service;
using Brivimex.Service.DtrHost;


namespace Microsoft.Extensions.Hosting
{
    public static class Xtensions
    {
        public static IHostBuilder AddDtrManagerClient(this IHostBuilder @this) => @this.ConfigureServices(serviceCollection => serviceCollection.AddDtrManagerClient());
    }
}
