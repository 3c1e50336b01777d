/*
 * Builds the driver's API and HTTP client objects, giving each a logger typed to the class it
 * creates. CreateApi hands the factory itself to the new API, so HTTP clients can later be built
 * through CreateHttpClient. CreateHttpClient takes the HttpClient from the service provider.
 */
using dralaria.driver.rubezh_r3.module.api.transport;
using dralaria.driver.rubezh_r3.service;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_r3.module.api;

internal class RubezhApiFactory : IRubezhApiFactory
{
    private readonly ILoggerFactory _loggerFactory;
    private readonly IServiceProvider _serviceProvider;
    private readonly IGlobalRepository _context;

    public RubezhApiFactory(
        ILoggerFactory loggerFactory, 
        IServiceProvider serviceProvider,
        IGlobalRepository context)
    {
        _loggerFactory = loggerFactory;
        _serviceProvider = serviceProvider;
        _context = context;
    }

    public IRubezhApi CreateApi(string url, int port)
    {
        // The factory passes itself as the second argument, and the port goes before the url, the
        // reverse of this method's parameter order.
        return new RubezhApi(_loggerFactory.CreateLogger<RubezhApi>(), this, port, url, _context);
    }

    public IRubezhHttpClient CreateHttpClient(string url)
    {
        return new RubezhClient(
            _loggerFactory.CreateLogger<RubezhClient>(), 
            _serviceProvider.GetService<HttpClient>() ?? throw new Exception("Service is not available"), 
            url);
    }
}
