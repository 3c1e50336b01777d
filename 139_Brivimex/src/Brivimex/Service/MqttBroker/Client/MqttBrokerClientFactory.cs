/*
 * Builds broker clients and runs their Initialize step before handing them out, so callers receive
 * a client that is ready to use. Two creation paths exist: an async one for an explicit node and a
 * blocking one for the local service's own node.
 */
namespace Brivimex.Service.MqttBroker.Client
{
	using System;
	using System.Threading.Tasks;
	using Microsoft.Extensions.DependencyInjection;
	using Microsoft.Extensions.Logging;

	class MqttBrokerClientFactory : IEndpointFactory<IMqttBrokerClient>, System.IFactory<IMqttBrokerClient>
	{
		readonly IServiceProvider _serviceProvider;
		readonly IServiceContext _context;

		public MqttBrokerClientFactory( IServiceProvider serviceProvider, IServiceContext context )
		{
			_serviceProvider = serviceProvider;
			_context = context;
		}

		/// <summary>
		/// Targets the given node; name and details are accepted but not used when building the
		/// client.
		/// </summary>
		public async Task<IMqttBrokerClient> Create( string node, string name = null, string details = null )
		{
			// GetService returns null when no logger is registered, and the client is then built
			// without one.
			var result = new MqttBrokerClient( _context, node, _serviceProvider.GetService<ILogger<MqttBrokerClient>>() );

			await result.Initialize();

			return result;
		}

		/// <summary>
		/// Blocks on Initialize, so this synchronous path waits until setup completes and rethrows
		/// any failure directly.
		/// </summary>
		public IMqttBrokerClient Create()
		{
			var result = new MqttBrokerClient( _context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<MqttBrokerClient>>() );

			result.Initialize().GetAwaiter().GetResult();

			return result;
		}
    }
}
