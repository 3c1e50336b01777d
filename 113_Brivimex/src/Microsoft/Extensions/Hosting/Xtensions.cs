/*
 * Lets a host builder register the controller client factory.
 */
using Brivimex.NC;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Microsoft.Extensions.Hosting
{
    public static class Xtensions
    {
        /// <summary>
        /// Registration is deferred until the host builds its service collection.
        /// </summary>
        public static IHostBuilder AddNCControllerClient(this IHostBuilder @this)
            => @this.ConfigureServices(serviceCollection => serviceCollection.AddNCControllerClient());
    }
}
