/*
 * Builds a queue client in three steps. It first obtains a manager client for the requested node
 * through the registered manager endpoint factory. It then wraps that client together with the
 * queue name. Last, it awaits Initialize, so callers receive a client that is ready to use.
 */
using System;
using System.Threading.Tasks;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using Brivimex.Service;

namespace Brivimex.Service.MqttQueue
{

	internal class MqttQueueClientFactory : IMqttQueueClientFactory
	{
		private readonly IServiceProvider _serviceProvider;

		private readonly IServiceContext _context;

		public MqttQueueClientFactory(IServiceProvider serviceProvider, IServiceContext context)
		{
			_serviceProvider = serviceProvider;
			_context = context;
		}

		public async Task<IMqttQueueClient> Create(string name, string node = null)
		{
			// GetRequiredService throws when no manager endpoint factory is registered, so
			// creation fails before any client is built.
			var mqttQueueManagerFactory = _serviceProvider.GetRequiredService<IEndpointFactory<IMqttQueueManagerClient>>();
			var mqttQueueManagerClient = await mqttQueueManagerFactory.Create(node);
			// GetService returns null when no logger is registered, and that null is passed on.
			var logger = _serviceProvider.GetService<ILogger<MqttQueueClient>>();
			var result = new MqttQueueClient(_context, name, mqttQueueManagerClient, logger);
			await result.Initialize();

			return result;
		}
	}
}
