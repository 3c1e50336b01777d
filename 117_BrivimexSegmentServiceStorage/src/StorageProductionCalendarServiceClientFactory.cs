/*
 * Creates production calendar service clients that share one service context, with each client's
 * logger taken from the service provider. The async Create(node, name, details) awaits
 * initialization for a caller-chosen node. The parameterless Create uses the context's own
 * signature node and waits synchronously, so a caller gets an initialized client on either path.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
	internal class StorageProductionCalendarServiceClientFactory : IFactory<IStorageProductionCalendarServiceClient>, IEndpointFactory<IStorageProductionCalendarServiceClient>
	{
		private readonly IServiceProvider _serviceProvider;
		private readonly IServiceContext _context;

		public StorageProductionCalendarServiceClientFactory(
			IServiceProvider serviceProvider,
			IServiceContext context)
		{
			_serviceProvider = serviceProvider;
			_context = context;
		}

		public async Task<IStorageProductionCalendarServiceClient> Create(
			string node,
			string name,
			string details)
		{
			var result = new StorageProductionCalendarServiceClient(
				_context,
				node, 
				_serviceProvider.GetService<ILogger<StorageProductionCalendarServiceClient>>());
			// The client is returned only after Initialize has finished. A failure there
			// propagates to the caller, and no client is returned.
			await result.Initialize();
			return result;
		}

		public IStorageProductionCalendarServiceClient Create()
		{
			var result = new StorageProductionCalendarServiceClient(
				_context,
				_context.ServiceSignature.Node, 
				_serviceProvider.GetService<ILogger<StorageProductionCalendarServiceClient>>());
			result.Initialize().GetAwaiter().GetResult();
			return result;
		}
	}
}
