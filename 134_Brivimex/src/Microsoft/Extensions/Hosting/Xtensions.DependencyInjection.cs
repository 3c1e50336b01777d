/*
 * Registers the informer client with dependency injection, either on a service collection or
 * through a host builder's ConfigureServices. Both factory interfaces map to
 * InformerClientFactory, and IInformerClient itself resolves as a transient built by the
 * synchronous factory.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;
using Brivimex;
using Brivimex.Service;
using Brivimex.Service.Informer;
using System;


namespace Microsoft.Extensions.Hosting
{

    public static class Xtensions
    {
        public static IHostBuilder AddInformerClient(this IHostBuilder @this)
        {
            return @this.ConfigureServices((serviceCollection) => serviceCollection.AddInformerClient());
        }
    }
}


namespace Microsoft.Extensions.DependencyInjection
{
    using Microsoft.Extensions.DependencyInjection.Extensions;

    public static class Xtensions
    {
        public static IServiceCollection AddInformerClient(this IServiceCollection @this)
        {
            // TryAdd keeps any existing registration, so a second call adds nothing; the two lines
            // register separate singletons, which gives two factory instances.
            @this.TryAddSingleton<IEndpointFactory<IInformerClient>, InformerClientFactory>();
            @this.TryAddSingleton<IFactory<IInformerClient>, InformerClientFactory>();
            // Each resolution creates and initializes a new client, blocking until Initialize
            // finishes.
            @this.TryAddTransient<IInformerClient>((serviceProvider) => serviceProvider.GetRequiredService<IFactory<IInformerClient>>().Create());

            return @this;
        }

        public static IEndpointFactory<IInformerClient> GetInformerClientEndpointFactory(this IServiceProvider @this)
        {
            return @this.GetRequiredService<IEndpointFactory<IInformerClient>>();
        }

        public static IFactory<IInformerClient> GetInformerClientFactory(this IServiceProvider @this)
        {
            return @this.GetRequiredService<IFactory<IInformerClient>>();
        }


        public static IInformerClient GetInformerClient(this IServiceProvider @this)
        {
            return @this.GetRequiredService<IInformerClient>();
        }

    }
}
