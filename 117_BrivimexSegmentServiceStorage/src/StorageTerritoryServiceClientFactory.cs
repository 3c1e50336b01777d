/*
 * Builds Territory service clients for the storage segment, either for a node the caller chooses
 * (asynchronously) or for the current service's own node (synchronously). Both paths build the
 * client with the shared service context and a logger from the container. Both run Initialize
 * before returning, so callers always receive a client that has been initialized.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
  internal class StorageTerritoryServiceClientFactory : IFactory<IStorageTerritoryServiceClient>,
    IEndpointFactory<IStorageTerritoryServiceClient>
  {
    private readonly IServiceProvider _serviceProvider;
    private readonly IServiceContext _context;

    public StorageTerritoryServiceClientFactory(IServiceProvider serviceProvider, IServiceContext context)
    {
      _serviceProvider = serviceProvider;
      _context = context;
    }

    public async Task<IStorageTerritoryServiceClient> Create(string node, string name, string details)
    {
      var result = new StorageTerritoryServiceClient(_context, node, _serviceProvider.GetService<ILogger<StorageTerritoryServiceClient>>());
      await result.Initialize();
      return result;
    }

    public IStorageTerritoryServiceClient Create()
    {
      var result = new StorageTerritoryServiceClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<StorageTerritoryServiceClient>>());
      result.Initialize().GetAwaiter().GetResult();
      return result;
    }
  }
}
