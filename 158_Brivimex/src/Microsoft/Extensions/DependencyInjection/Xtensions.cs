/*
 * Registers the visitor-control client and its factories with the dependency injection container
 * and offers shortcuts to resolve them.
 */
using System;
using Microsoft.Extensions.Logging;
using Brivimex.Service;
using Brivimex.Service.VisitorControl;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class Xtensions
    {        
        public static IServiceCollection AddVisitorControlClient(this IServiceCollection @this)
        {
            // TryAdd leaves any earlier registration of the same service type in place. The two
            // factory interfaces are registered separately, so the container holds a distinct
            // factory singleton for each.
            @this.TryAddSingleton<IEndpointFactory<IVisitorControlClient>, VisitorControlClientFactory>();
            @this.TryAddSingleton<IFactory<IVisitorControlClient>, VisitorControlClientFactory>();
            // The client is transient, so each resolution builds and synchronously initializes a
            // new client for the context's own node.
            @this.TryAddTransient<IVisitorControlClient>(x => x.GetRequiredService<IFactory<IVisitorControlClient>>().Create());
            return @this;
        }  
        
        /// <summary>
        /// These shortcuts use GetRequiredService, so they throw rather than return null when
        /// AddVisitorControlClient was not called.
        /// </summary>
        public static IEndpointFactory<IVisitorControlClient> GetVisitorControlClientEndpointFactory(this IServiceProvider @this) => 
            @this.GetRequiredService<IEndpointFactory<IVisitorControlClient>>();

        public static IFactory<IVisitorControlClient> GetVisitorControlClientFactory(this IServiceProvider @this) => 
            @this.GetRequiredService<IFactory<IVisitorControlClient>>();

        public static IVisitorControlClient GetVisitorControlClient(this IServiceProvider @this) =>
            @this.GetRequiredService<IVisitorControlClient>();
    }
}
