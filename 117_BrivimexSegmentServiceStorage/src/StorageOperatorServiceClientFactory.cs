/*
 * Builds operator service clients bound to the injected service context and resolves each client's
 * logger from the service provider. Create(node, name, details) targets the node the caller names,
 * and Create() targets the context's own node. Both return a client only after its Initialize call
 * has completed.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
	internal class StorageOperatorServiceClientFactory : IFactory<IStorageOperatorServiceClient>, IEndpointFactory<IStorageOperatorServiceClient>
	{
		private readonly IServiceProvider _serviceProvider;
		private readonly IServiceContext _context;

		public StorageOperatorServiceClientFactory(
			IServiceProvider serviceProvider,
			IServiceContext context)
		{
			_serviceProvider = serviceProvider;
			_context = context;
		}

		public async Task<IStorageOperatorServiceClient> Create(
			string node,
			string name,
			string details)
		{
			var result = new StorageOperatorServiceClient(
				_context,
				node, 
				_serviceProvider.GetService<ILogger<StorageOperatorServiceClient>>());
			await result.Initialize();
			return result;
		}

		public IStorageOperatorServiceClient Create()
		{
			var result = new StorageOperatorServiceClient(
				_context,
				_context.ServiceSignature.Node, 
				_serviceProvider.GetService<ILogger<StorageOperatorServiceClient>>());
			// GetAwaiter().GetResult() blocks the calling thread until initialization ends and
			// rethrows a failure as its original exception, not wrapped in an AggregateException.
			result.Initialize().GetAwaiter().GetResult();
			return result;
		}
	}
}
