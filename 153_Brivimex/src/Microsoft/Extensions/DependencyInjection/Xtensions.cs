/*
 * Registers the SSDP client with the dependency-injection container and adds helpers to resolve
 * it. AddSsdpClient must run before any Get helper is called, because each helper uses
 * GetRequiredService and throws when nothing is registered.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using Brivimex.Service;
using Brivimex.Service.SSDP.Client;
using System;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class Xtensions
    {
        public static IServiceCollection AddSsdpClient(this IServiceCollection @this) { 
            @this.TryAddSingleton<IEndpointFactory<ISSDPClient>, SSDPClientFactory>();
            @this.TryAddSingleton<IFactory<ISSDPClient>, SSDPClientFactory>();
            // Transient, so each resolution builds and initializes a new client on the service
            // context's default node, blocking until Initialize completes.
            @this.TryAddTransient<ISSDPClient>(serviceProvider => serviceProvider.GetRequiredService<IFactory<ISSDPClient>>().Create());
            return @this;
        }        

        public static IEndpointFactory<ISSDPClient> GetSSDPClientEndpointFactory(this IServiceProvider @this) => @this.GetRequiredService<IEndpointFactory<ISSDPClient>>();
        public static IFactory<ISSDPClient> GetSSDPClientFactory(this IServiceProvider @this) => @this.GetRequiredService<IFactory<ISSDPClient>>();
        public static ISSDPClient GetSSDPClient(this IServiceProvider @this) => @this.GetRequiredService<ISSDPClient>();

    }
}
