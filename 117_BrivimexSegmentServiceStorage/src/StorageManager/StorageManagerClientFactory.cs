/*
 * Creates storage manager clients and initializes them before returning them. The asynchronous
 * Create addresses a caller-chosen node, and the synchronous Create uses the node from the
 * service's own signature. Both resolve the logger from the service provider.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using Brivimex.Service;

using System;
using System.Threading.Tasks;

namespace Brivimex.Segment.Service.Storage.StorageManager
{
	internal class StorageManagerClientFactory : IEndpointFactory<IStorageManagerClient>, IFactory<IStorageManagerClient>
	{
		private readonly IServiceProvider _serviceProvider;
		private readonly IServiceContext _context;
		public StorageManagerClientFactory(IServiceProvider serviceProvider, IServiceContext context)
		{
			_serviceProvider = serviceProvider;
			_context = context;
		}

		public async Task<IStorageManagerClient> Create(string node, string name = null, string details = null)
		{
			var result = new StorageManagerClient(_context, node, _serviceProvider.GetService<ILogger<StorageManagerClient>>());
			await result.Initialize();

			return (result);
		}

		public IStorageManagerClient Create()
		{
			var result = new StorageManagerClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<StorageManagerClient>>());
			// Waits on the asynchronous Initialize so the synchronous interface returns a client
			// that is ready to use, holding the calling thread until it completes.
			result.Initialize().GetAwaiter().GetResult();

			return result;
		}
    }
}
