/*
 * Builds MqttQueueManagerClient instances for two factory contracts. The async Create binds the
 * client to a given node. The parameterless Create uses the node of the current service signature
 * and blocks until initialization finishes. Both look up an optional logger and initialize the
 * client before returning it.
 */
using System;
using System.Threading.Tasks;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using Brivimex.Service;

namespace Brivimex.Service.MqttQueue
{

	internal class MqttQueueManagerClientFactory : IEndpointFactory<IMqttQueueManagerClient>, IFactory<IMqttQueueManagerClient>
	{
		private readonly IServiceProvider _serviceProvider;

		private readonly IServiceContext _context;

		public MqttQueueManagerClientFactory(IServiceProvider serviceProvider, IServiceContext context)
		{
			_serviceProvider = serviceProvider;
			_context = context;
		}

		/// <summary>
		/// The name and details arguments are ignored; only node selects the endpoint.
		/// </summary>
		public async Task<IMqttQueueManagerClient> Create(string node, string name = null, string details = null)
		{
			var logger = _serviceProvider.GetService<ILogger<MqttQueueManagerClient>>();
			var result = new MqttQueueManagerClient(_context, node, logger);
			await result.Initialize();

			return result;
		}

		public IMqttQueueManagerClient Create()
		{
			var logger = _serviceProvider.GetService<ILogger<MqttQueueManagerClient>>();
			var result = new MqttQueueManagerClient(_context, _context.ServiceSignature.Node, logger);
			// Blocks the calling thread until Initialize completes, so the returned client is
			// ready to use.
			result.Initialize().GetAwaiter().GetResult();

			return result;
		}
	}
}
