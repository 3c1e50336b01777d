/*
 * Builds the HTTP client and the API for one server connection. CreateHttpClient builds the base
 * URL and gives each client its own token service and HttpClient. CreateApi wraps that client in
 * RubezhApi and loads the project, so a caller gets back only an initialized API.
 */
using dralaria.driver.rubezh_r3_nt.module.api.transport;
using dralaria.driver.rubezh_r3_nt.module.models;
using dralaria.driver.rubezh_r3_nt.module.services;
using dralaria.driver.rubezh_r3_nt.service;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_r3_nt.module.api;

/// <summary>
/// Builds the HTTP client of one server (its own token service and base address) and the api over
/// it, with the active project loaded.
/// </summary>
internal class RubezhApiFactory(IServiceProvider provider) : IRubezhApiFactory
{
    public async Task<IRubezhNTApi> CreateApi(ConnectionSettings connectionSettings, CancellationToken token)
    {
        var api = new RubezhApi(provider.GetRequiredService<ILogger<RubezhApi>>(), CreateHttpClient(connectionSettings),
            provider.GetRequiredService<IR3NtRepository>());
        try
        {
            await api.InitializeProject(token);
        }
        catch
        {
            // If initialization fails or is cancelled, the API is disposed before the exception is
            // rethrown, so the caller never holds an uninitialized instance.
            api.Dispose();
            throw;
        }
        return api;
    }

    public IRubezhHttpClient CreateHttpClient(ConnectionSettings settings)
    {
        var baseUrl = $"{(settings.UseSsl ? "https" : "http")}://{settings.Host}:{settings.Port}/api/";
        var tokenService = new TokenService(settings.Username, settings.Password, provider.GetRequiredService<ILogger<TokenService>>());
        return new RubezhClient(provider.GetRequiredService<ILogger<RubezhClient>>(), tokenService,
            new HttpClient { BaseAddress = new Uri(baseUrl) }, baseUrl, settings.Host, settings.Port);
    }
}
