/*
 * Adds a host builder shortcut and service collection registrations for the data vault client
 * factory and client, plus service provider helpers that resolve them.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;
using Brivimex.Service;
using Brivimex.Service.DataVault.Client;
using System;

namespace Microsoft.Extensions.Hosting
{
    public static class Xtensions
    {
        /// <summary>
        /// Forwards to the IServiceCollection extension inside ConfigureServices.
        /// </summary>
        public static IHostBuilder AddDataVaultClient(
            this IHostBuilder @this
        )
            => @this.ConfigureServices(serviceCollection => serviceCollection.AddDataVaultClient());
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class Xtensions
    {
        public static IServiceCollection AddDataVaultClient(
            this IServiceCollection @this
        )
        {
            // TryAdd keeps any existing registration, so calling this twice adds nothing; each
            // singleton line creates its own DataVaultClientFactory instance.
            @this.TryAddSingleton<IEndpointFactory<IDataVaultClient>, DataVaultClientFactory>();
            @this.TryAddSingleton<IFactory<IDataVaultClient>, DataVaultClientFactory>();
            // Transient, so each resolution of IDataVaultClient calls the parameterless Create,
            // making a new client for the context node and blocking until it is initialized.
            @this.TryAddTransient(serviceProvider => serviceProvider.GetRequiredService<IFactory<IDataVaultClient>>().Create());

            return @this;
        }

        /// <summary>
        /// GetRequiredService throws when AddDataVaultClient has not registered the factory.
        /// </summary>
        public static IEndpointFactory<IDataVaultClient> GeDataVaultClientEndpointFactory(
            this IServiceProvider @this
        )
            => @this.GetRequiredService<IEndpointFactory<IDataVaultClient>>();

        public static IFactory<IDataVaultClient> GetDataVaultClientFactory(
            this IServiceProvider @this
        )
            => @this.GetRequiredService<IFactory<IDataVaultClient>>();

        public static IDataVaultClient GetDataVaultClient(
            this IServiceProvider @this
        ) 
            => @this.GetRequiredService<IDataVaultClient>();
    }
}
