/*
 * Lets a host builder register the authenticator client services through the service-collection
 * extension.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Microsoft.Extensions.Hosting
{
    public static class Xtensions
	{
        public static IHostBuilder AddAuthenticatorClient(this IHostBuilder @this) => @this.ConfigureServices(serviceCollection => serviceCollection.AddAuthenticatorClient());
	}
}
