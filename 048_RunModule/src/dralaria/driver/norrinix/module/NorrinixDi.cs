/*
 * Registers the Norrinix driver's services: a SphinxContext factory, then NorrinixModule as a
 * scoped IDeviceController and ObjectFactory as a transient IUnitFactory, handed together to
 * Services.AddBaseServices.
 */
using dralaria.boilerplate.common.services;
using dralaria.driver.adapter.services;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.norrinix.module;

public class NorrinixDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration configuration)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!configuration.GetChildren().Any(x => x.Key == "dralaria.driver.norrinix")) return;

        CommonServices.AddDbContextFactory<SphinxContext>(services, configuration);
        // The chained calls return the same collection, so both entries are added before
        // AddBaseServices receives it.
        Services.AddBaseServices(services
            .AddScoped(typeof(IDeviceController), typeof(NorrinixModule))
            .AddTransient<IUnitFactory, ObjectFactory>());
    }
}
