/*
 * Lets a host builder register the broker client by forwarding to the service-collection extension
 * inside ConfigureServices.
 */
using Microsoft.Extensions.DependencyInjection;
using Brivimex.Service.MqttBroker.Client;

namespace Microsoft.Extensions.Hosting
{
    public static class Xtensions
    {
		public static IHostBuilder AddMqttBrokerClient( this IHostBuilder @this ) => @this.ConfigureServices( serviceCollection => serviceCollection.AddMqttBrokerClient() );
    }
}
