/*
 * Creates task manager clients, either for a named node or for the node in the current service
 * context. Both paths resolve an optional logger and initialize the client before handing it out.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

namespace Brivimex.Service.TaskManager;

public class TaskManagerClientFactory : IEndpointFactory<ITaskManagerClient>, IFactory<ITaskManagerClient>
{
   private readonly IServiceProvider _serviceProvider;
   private readonly IServiceContext _context;

   public TaskManagerClientFactory(IServiceProvider serviceProvider, IServiceContext context)
   {
      _serviceProvider = serviceProvider;
      _context = context;
   }

   public async Task<ITaskManagerClient> Create(string node, string? name = null, string? details = null)
   {
      var client = new TaskManagerClient(_context, node, _serviceProvider.GetService<ILogger<TaskManagerClient>>());

      // The name and details parameters are not passed on; only the node affects the client.
      await client.Initialize();

      return client;
   }

   public ITaskManagerClient Create()
   {
      // This blocks on Initialize through GetAwaiter().GetResult(), which rethrows the original
      // exception rather than an AggregateException.
      var client = new TaskManagerClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<TaskManagerClient>>());

      client.Initialize().GetAwaiter().GetResult();

      return client;
   }
}
