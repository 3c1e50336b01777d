/*
 * Registers the Access Manager gRPC client stack in dependency injection. One BaseClient is
 * created per scope, and each of its sub-clients is exposed as its own scoped service taken from
 * that instance, so every sub-client resolved in a scope shares one BaseClient and its channel. It
 * also adds the request factory as a singleton, scans this assembly for AutoMapper profiles, and
 * binds AmOptions from the "AmConfiguration" section when the options are first resolved.
 */
using AutoMapper;

using dralaria.lib.am.client.module.access_manager;
using dralaria.lib.am.client.module.access_manager.options;
using dralaria.lib.am.client.module.common;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.lib.am.client.module
{
    /// <summary>
    /// Provides extension methods for <see cref="IServiceCollection"/>.
    /// </summary>
    public static class AmClientServices
    {
        /// <summary>
        /// Registers services and configuration for <see cref="AmClientServices"/>
        /// </summary>
        public static IServiceCollection AddAmGrpcClient(this IServiceCollection services, IConfiguration config)
        {
            // Register the base client
            services.AddScoped<BaseClient>();

            // Register the 'Exposed' clients
            services.AddScoped(provider => provider.GetRequiredService<BaseClient>().Levels);
            // Each factory resolves the scoped BaseClient and registers the returned property's
            // type as the service type.
            services.AddScoped(provider => provider.GetRequiredService<BaseClient>().People);
            services.AddScoped(provider => provider.GetRequiredService<BaseClient>().Biometrics);
            services.AddScoped(provider => provider.GetRequiredService<BaseClient>().TimeZones);
            services.AddScoped(provider => provider.GetRequiredService<BaseClient>().Departments);
            
            services.AddScoped(provider => provider.GetRequiredService<BaseClient>().DynamicClient);
            services.AddScoped(provider => provider.GetRequiredService<BaseClient>().HealthClient);
            services.AddScoped(provider => provider.GetRequiredService<BaseClient>().PropertySchemeClient);
            services.AddScoped(provider => provider.GetRequiredService<BaseClient>().PassageClient);
            services.AddScoped(provider => provider.GetRequiredService<BaseClient>().PhotoClient);
            // Biometrics and BiometricClient share the type BiometricClient. A single resolution
            // of BiometricClient returns this later registration, and the Biometrics instance is
            // reachable only by resolving all registrations.
            services.AddScoped(provider => provider.GetRequiredService<BaseClient>().BiometricClient);
            
            // Register RequestFactory
            services.AddSingleton<IRequestFactory, RequestFactory>();

            // Register AutoMapper profiles
            services.AddAutoMapper(typeof(AmClientServices));

            // Register Access Manager options
            services.Configure<AmOptions>(opt => config.GetSection("AmConfiguration").Bind(opt));

            // Returns the same collection so registration calls can be chained.
            return services;
        }
    }
}
