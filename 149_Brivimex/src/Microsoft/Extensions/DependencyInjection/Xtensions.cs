/*
 * Registers the reports client factories and a transient client with dependency injection, and
 * offers shortcuts to resolve them.
 */
using System;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using Brivimex.Service;
using Brivimex.Service.Reports;
using Brivimex.Service.VisitorControl;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class Xtensions
    {
        public static IServiceCollection AddReportsClient(this IServiceCollection @this)
        {
            // TryAdd keeps any earlier registration, so calling this twice adds nothing. The two
            // interfaces are separate singleton registrations, so each one resolves its own
            // factory instance.
            @this.TryAddSingleton<IEndpointFactory<IReportsClient>, ReportsClientFactory>();
            @this.TryAddSingleton<IFactory<IReportsClient>, ReportsClientFactory>();
            // Every resolution of IReportsClient builds a new client for the service's own node
            // and initializes it synchronously.
            @this.TryAddTransient(serviceProvider => serviceProvider.GetRequiredService<IFactory<IReportsClient>>().Create());
            return @this;
        }

        public static IEndpointFactory<IReportsClient> GetReportsClientEndpointFactory(this IServiceProvider @this)
        {
            return @this.GetRequiredService<IEndpointFactory<IReportsClient>>();
        }

        public static IFactory<IReportsClient> GetReportsClientFactory(this IServiceProvider @this)
        {
            return @this.GetRequiredService<IFactory<IReportsClient>>();
        }

        public static IReportsClient GetReportsClient(this IServiceProvider @this)
        {
            return @this.GetRequiredService<IReportsClient>();
        }
    }
}
