/*
 * Builds ClientNotify clients in two ways: asynchronously for a given node, or synchronously for
 * the current service context's own node. Both paths take an optional logger from the service
 * provider and await Initialize before returning, so a caller only receives a client whose
 * initialization has finished.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;

using Brivimex.Service;
using Brivimex.Service.Notification.ClientNotify;


namespace Brivimex.Service.Notification.ClientNotify
{
  internal class ClientNotifyClientFactory : IEndpointFactory<IClientNotifyClient>, IFactory<IClientNotifyClient>
  {
    private readonly IServiceProvider _serviceProvider;
    private readonly IServiceContext _context;

    public ClientNotifyClientFactory(IServiceProvider serviceProvider, IServiceContext context)
    {
      _serviceProvider = serviceProvider;
      _context = context;
    }

    public async Task<IClientNotifyClient> Create(string node, string name = null, string details = null)
    {
      // GetService returns null when no logger is registered, which the client constructor
      // accepts.
      var client = new ClientNotifyClient(_context, node, _serviceProvider.GetService<ILogger<ClientNotifyClient>>());
      await client.Initialize();
      return client;
    }

    public IClientNotifyClient Create()
    {
      var client = new ClientNotifyClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<ClientNotifyClient>>());
      // Blocks the calling thread until Initialize finishes because this overload must return
      // synchronously. The transient registration in the DI setup uses this path.
      client.Initialize().GetAwaiter().GetResult();
      return client;
    }
  }
}
