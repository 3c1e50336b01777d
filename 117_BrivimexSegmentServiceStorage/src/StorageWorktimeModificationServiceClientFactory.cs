/*
 * Builds worktime modification clients in two ways. For a given node, it awaits Initialize. For
 * the running service's own node, it blocks on Initialize through GetAwaiter().GetResult(), so an
 * initialization exception surfaces as itself rather than wrapped in an AggregateException. The
 * logger uses the concrete client as its category and is null when none is registered; the
 * client's optional logger parameter allows null.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
  internal class StorageWorktimeModificationServiceClientFactory : IFactory<IStorageWorktimeModificationServiceClient>,
    IEndpointFactory<IStorageWorktimeModificationServiceClient>
  {
    private readonly IServiceProvider _serviceProvider;
    private readonly IServiceContext _context;

    public StorageWorktimeModificationServiceClientFactory(IServiceProvider serviceProvider, IServiceContext context)
    {
      _serviceProvider = serviceProvider;
      _context = context;
    }

    public async Task<IStorageWorktimeModificationServiceClient> Create(string node, string name, string details)
    {
      var result = new StorageWorktimeModificationServiceClient(_context, node, _serviceProvider.GetService<ILogger<StorageWorktimeModificationServiceClient>>());
      await result.Initialize();
      return result;
    }

    public IStorageWorktimeModificationServiceClient Create()
    {
      var result = new StorageWorktimeModificationServiceClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<StorageWorktimeModificationServiceClient>>());
      result.Initialize().GetAwaiter().GetResult();
      return result;
    }
  }
}
