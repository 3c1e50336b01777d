/*
 * Registers the driver's services for dependency injection: MediatR handlers found in this
 * assembly, a scoped open-generic transport factory, scoped address discovery, and DiscoveryNet
 * options bound from configuration.
 */
using dralaria.primitives;
using dralaria.lib.driver.service.impl.discovery;
using dralaria.lib.driver.service.impl.factory;
using dralaria.lib.driver.service.option;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace dralaria.lib.driver.service;

public class LibDriverDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration configuration)
    {
        services.AddMediatR(cfg => cfg.RegisterServicesFromAssemblyContaining<LibDriverDi>());
        // TryAdd keeps any registration already made for these interfaces, so an earlier one wins.
        services.TryAddScoped(typeof(ITransportFactory<>), typeof(TransportFactory<>));
        services.TryAddScoped(typeof(IAddressDiscovery), typeof(AddressDiscovery));
        services.Configure<DiscoveryNet>(opt => configuration.GetSection("DiscoveryNet").Bind(opt));
    }
}
