/*
 * Adds host builder shortcuts for the service collection registrations above.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Microsoft.Extensions.Hosting;

public static class Xtensions
{
   public static IHostBuilder AddTaskManagerClient(this IHostBuilder @this)
   {
      // ConfigureServices defers the registration until the host is built, and returning the
      // builder allows chaining.
      return @this.ConfigureServices(serviceCollection => serviceCollection.AddTaskManagerClient());
   }

   public static IHostBuilder AddTaskClient(this IHostBuilder @this)
   {
      return @this.ConfigureServices(serviceCollection => serviceCollection.AddTaskClient());
   }
}
