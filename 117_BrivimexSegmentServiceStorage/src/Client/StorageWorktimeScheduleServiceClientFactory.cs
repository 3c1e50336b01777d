/*
 * Builds worktime schedule clients and initializes them before handing them out. The synchronous
 * Create targets the node in the service's own signature, while the asynchronous Create targets a
 * node the caller gives. Both resolve a logger from the service provider, which may be null if
 * none is registered.
 */
using System;
using System.Threading.Tasks;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage.Client
{
	public class StorageWorktimeScheduleServiceClientFactory : IFactory<IStorageWorktimeScheduleServiceClient>, IEndpointFactory<IStorageWorktimeScheduleServiceClient>
	{
		private readonly IServiceProvider _serviceProvider;
		private readonly IServiceContext _context;

		public StorageWorktimeScheduleServiceClientFactory(IServiceProvider serviceProvider, IServiceContext context)
		{
			_serviceProvider = serviceProvider;
			_context = context;
		}

		public IStorageWorktimeScheduleServiceClient Create()
		{
			var result = new StorageWorktimeScheduleServiceClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<StorageWorktimeScheduleServiceClient>>());
			// Blocks the calling thread until Initialize finishes, so the synchronous factory
			// interface can still return a client that is ready to use.
			result.Initialize().GetAwaiter().GetResult();

			return result;
		}

		public async Task<IStorageWorktimeScheduleServiceClient> Create(string node, string name = null, string details = null)
		{
			var result = new StorageWorktimeScheduleServiceClient(_context, node, _serviceProvider.GetService<ILogger<StorageWorktimeScheduleServiceClient>>());
			await result.Initialize();

			return (result);
		}
	}
}
