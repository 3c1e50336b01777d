/*
 * Creates task clients from the shared service context. Each client is initialized before it is
 * returned, so callers never get an uninitialized endpoint.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;

namespace Brivimex.Service.TaskManager;

public class TaskClientFactory : ITaskClientFactory
{
   private readonly IServiceContext _context;
   
   public TaskClientFactory(IServiceContext context)
   {
      _context = context;
   }

   public async Task<ITaskClient> Create(string id, string? node = null)
   {
      // The logger comes from GetService, so it is null when no logger is registered, and the
      // client must accept that.
      var client = new TaskClient(_context, id, node, _context.ServiceProvider.GetService<ILogger<TaskClient>>());

      await client.Initialize();

      return client;
   }
}
