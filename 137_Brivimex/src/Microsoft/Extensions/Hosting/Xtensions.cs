/*
 * Registers the license client factories and clients with dependency injection, and adds
 * service-provider shortcuts to resolve them. One LicenseManagerClientFactory singleton backs both
 * factory interfaces of each client kind. The clients themselves are transient and are built
 * through the synchronous IFactory path. Every registration uses TryAdd, so calling these methods
 * more than once, or calling both, keeps the first registration.
 */
#nullable disable

using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;
using Brivimex.License;
using Brivimex.Service;
using Brivimex.Service.LicenseManager;

// ReSharper disable CheckNamespace

namespace Microsoft.Extensions.Hosting
{
    public static class Xtensions
    {
        /// <summary>
        /// Registers only the manager client, through the service collection method below.
        /// </summary>
        public static IHostBuilder AddLicenseManagerClient(this IHostBuilder @this)
        {
            return @this .ConfigureServices(serviceCollection =>
                serviceCollection.AddLicenseManagerClient());
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class Xtensions
    {
        public static IServiceCollection AddLicenseProviderClient(this IServiceCollection @this)
        {
            // Registering the concrete factory lets both interface registrations resolve the same
            // singleton. AddLicenseManagerClient does the same, so both client kinds share one
            // factory.
            @this.TryAddSingleton<LicenseManagerClientFactory>();
            @this.TryAddSingleton<IEndpointFactory<ILicenseProviderClient>>(services => services.GetRequiredService<LicenseManagerClientFactory>());
            @this.TryAddSingleton<IFactory<ILicenseProviderClient>>(services => services.GetRequiredService<LicenseManagerClientFactory>());
            // Transient: each resolution creates and synchronously initializes a new client bound
            // to the service's own node.
            @this.TryAddTransient<ILicenseProviderClient>(serviceProvider => serviceProvider.GetRequiredService<IFactory<ILicenseProviderClient>>().Create());
            // Each resolution of ILicenseProvider gets a fresh provider client, converted with As.
            @this.TryAddTransient<ILicenseProvider>(serviceProvider => serviceProvider.GetRequiredService<ILicenseProviderClient>().As<ILicenseProvider>());

            return @this;
        }
        
        public static IServiceCollection AddLicenseManagerClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<LicenseManagerClientFactory>();
            @this.TryAddSingleton<IEndpointFactory<ILicenseManagerClient>>(services => services.GetRequiredService<LicenseManagerClientFactory>());
            @this.TryAddSingleton<IFactory<ILicenseManagerClient>>(services => services.GetRequiredService<LicenseManagerClientFactory>());
            @this.TryAddTransient<ILicenseManagerClient>(serviceProvider => serviceProvider.GetRequiredService<IFactory<ILicenseManagerClient>>().Create());

            return @this;
        }

        /// <summary>
        /// These helpers use GetRequiredService, so they throw InvalidOperationException when the
        /// matching Add method was not called.
        /// </summary>
        public static IEndpointFactory<ILicenseProviderClient> GetLicenseProviderClientEndpointFactory(this IServiceProvider @this) =>  @this.GetRequiredService<IEndpointFactory<ILicenseProviderClient>>();

        public static IFactory<ILicenseProviderClient> GetLicenseProviderClientFactory(this IServiceProvider @this) => @this.GetRequiredService<IFactory<ILicenseProviderClient>>();

        public static ILicenseProviderClient GetLicenseProviderClient(this IServiceProvider @this) => @this.GetRequiredService<ILicenseProviderClient>();
        
        public static IEndpointFactory<ILicenseManagerClient> GetLicenseManagerClientEndpointFactory(this IServiceProvider @this) =>  @this.GetRequiredService<IEndpointFactory<ILicenseManagerClient>>();

        public static IFactory<ILicenseManagerClient> GetLicenseManagerClientFactory(this IServiceProvider @this) => @this.GetRequiredService<IFactory<ILicenseManagerClient>>();

        public static ILicenseManagerClient GetLicenseManagerClient(this IServiceProvider @this) => @this.GetRequiredService<ILicenseManagerClient>();
    }
}
