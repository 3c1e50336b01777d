/*
 * Lets a host builder register the SCM client services by calling the service-collection
 * AddScmClient inside ConfigureServices, which runs when the host is built.
 */
using Brivimex;
using Brivimex.Service.Scm;
using Brivimex.Service.Scm.Client;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Microsoft.Extensions.Hosting;

public static class Xtensions
{
    public static IHostBuilder AddScmClient(this IHostBuilder @this) =>
        @this.ConfigureServices(serviceCollection => serviceCollection.AddScmClient());
}
