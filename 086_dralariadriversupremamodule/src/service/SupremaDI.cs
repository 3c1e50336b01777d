/*
 * Registers the Suprema driver's services with the host container, but only when its configuration
 * section exists. The registered services are a database context factory, options bound from that
 * section, custom-field options with their mapper, the factories and driver the core resolves, and
 * a typed BioStar HTTP client. The client's handler reads the bound options when it is built, so
 * both registrations must run before the service provider is created.
 */
using System;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using dralaria.boilerplate.common.services;
using dralaria.boilerplate.data.service;
using dralaria.driver.suprema.module.api;
using dralaria.driver.suprema.module.api.client;
using dralaria.driver.suprema.module.custom_fields;
using dralaria.driver.suprema.module.options;
using dralaria.driver.suprema.module.service.repository;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.suprema.module.service;

public class SupremaDI : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetSection("dralaria.driver.suprema").Exists()) return;

        // Add db context factory
        CommonServices.AddDbContextFactory<SupremaContext>(services, config);

        // Add options
        services.Configure<SupremaOptions>(opt => config.GetSection("dralaria.driver.suprema").Bind(opt));

        // Add custom fields
        services
            .AddSingleton<ICustomFieldOption, VehicleCustomFieldOption>()
            .AddSingleton<ICustomFieldOption, AdditionalParamCustomFieldOption>()
            .AddSingleton<CustomFieldMapper>()
            // Add API Call services
            .AddTransient<ISupremaApiFactory, SupremaApiFactory>()
            // Add services core
            .AddTransient<IUnitFactory, SupremaFactory>()
            .AddTransient<IFactoryDataProcessor, SupremaDPFactory>()
            .AddScoped<IDeviceController, SupremaDriver>()
            .AddScoped<ISupremaRepository, SupremaRepository>();

        // Add HTTP client
        services.ConfigureHttpClient(config);
    }
}

internal static class ServiceExtensions
{
    internal static IServiceCollection ConfigureHttpClient(this IServiceCollection services, IConfiguration configuration)
    {
        // Each time IBioStarClient is resolved, a BioStarClient is built over a factory-managed
        // HttpClient. Handlers are pooled and replaced after five minutes, and the session header
        // value is masked in HTTP logging.
        services.AddHttpClient<IBioStarClient, BioStarClient>((_, client) =>
            {
                client.BaseAddress = new Uri("https://localhost/");
            })
            .SetHandlerLifetime(TimeSpan.FromMinutes(5))
            .RedactLoggedHeaders(new[] { "bs-session-id" })
            .ConfigurePrimaryHttpMessageHandler(sp =>
            {
                // The options are resolved when a handler is built, not at registration. IOptions
                // gives one bound value for the life of the container, so a replaced handler keeps
                // the same certificate setting.
                var opts = sp.GetRequiredService<IOptions<SupremaOptions>>();
                return new HttpClientHandler
                {
                    ServerCertificateCustomValidationCallback = opts.Value.ValidateCertificate
                        ? null
                        : (sender, certificate, chain, errors) => true
                };
            });
        return services;
    }
}
