/*
 * Builds ISupremaApi instances. The localizer and repository are injected once and shared by every
 * API this factory creates. A BioStar client and a logger are resolved from the service provider
 * on each call and combined with the caller's connection settings.
 */
using System;
using dralaria.driver.suprema.module.api.client;
using dralaria.driver.suprema.module.models;
using dralaria.driver.suprema.module.service.repository;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.suprema.module.api;

internal sealed class SupremaApiFactory(
    IServiceProvider serviceProvider,
    IStringLocalizer<SupremaLocalizer> localizer,
    ISupremaRepository repository
) : ISupremaApiFactory {
    private readonly IServiceProvider _serviceProvider = serviceProvider;
    private readonly IStringLocalizer<SupremaLocalizer> _localizer = localizer;
    private readonly ISupremaRepository _repository = repository;

    /// <summary>
    /// Factory method to create a SupremaApi instance with the specified settings.
    /// </summary>
    public ISupremaApi CreateApi(SupremaConnectionSettings settings) {
        // GetRequiredService throws InvalidOperationException when the type is not registered.
        // Whether each call gets a fresh client depends on how IBioStarClient was registered.
        var client = _serviceProvider.GetRequiredService<IBioStarClient>();
        var logger = _serviceProvider.GetRequiredService<ILogger<SupremaApi>>();

        return new SupremaApi(client, _localizer, _repository, logger, settings);
    }
}
