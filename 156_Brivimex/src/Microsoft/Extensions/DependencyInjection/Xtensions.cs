/*
 * Registers task manager and task client factories with the service collection, and adds shortcuts
 * to resolve them. Because of TryAdd, a registration made earlier for the same service type is
 * kept.
 */
using Microsoft.Extensions.DependencyInjection.Extensions;
using Brivimex.Service;
using Brivimex.Service.TaskManager;
using System;

namespace Microsoft.Extensions.DependencyInjection
{
   public static class Xtensions
   {
      public static IServiceCollection AddTaskManagerClient(this IServiceCollection @this)
      {
         // The same implementation type is registered for two service types, so each registration
         // gets its own singleton instance.
         @this.TryAddSingleton<IEndpointFactory<ITaskManagerClient>, TaskManagerClientFactory>();

         @this.TryAddSingleton<IFactory<ITaskManagerClient>, TaskManagerClientFactory>();

         // This is transient, so every resolution builds a new client through the synchronous
         // Create and blocks on its initialization.
         @this.TryAddTransient(serviceProvider => serviceProvider.GetRequiredService<IFactory<ITaskManagerClient>>().Create());

         return @this;
      }

      public static IServiceCollection AddTaskClient(this IServiceCollection @this)
      {
         // Only the factory is registered, since a task client needs an id that the container
         // cannot supply.
         @this.TryAddSingleton<ITaskClientFactory, TaskClientFactory>();

         return @this;
      }
      
      /// <summary>
      /// These helpers use GetRequiredService, so they throw InvalidOperationException when the
      /// matching Add method was not called.
      /// </summary>
      public static IEndpointFactory<ITaskManagerClient> GetTaskManagerClientEndpointFactory(this IServiceProvider @this) => @this.GetRequiredService<IEndpointFactory<ITaskManagerClient>>();
      
      public static IFactory<ITaskManagerClient> GetTaskManagerClientFactory(this IServiceProvider @this) => @this.GetRequiredService<IFactory<ITaskManagerClient>>();
      
      public static ITaskManagerClient GetTaskManagerClient(this IServiceProvider @this) => @this.GetRequiredService<ITaskManagerClient>();

      public static ITaskClientFactory GetTaskClientFactory(this IServiceProvider @this) => @this.GetRequiredService<ITaskClientFactory>();
   }
}
