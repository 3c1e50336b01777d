/*
 * Registers the emulator with the service container: the device controller as a scoped service
 * keyed by the emulator name, and the unit factory, data processor factory and person access
 * checker as transient services built fresh on each resolve.
 */
using dralaria.primitives;

namespace dralaria.driver.emulator.module.service;

public class EmulationDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        services
            .AddKeyedScoped<dralaria.primitives.service.interfaces.IDeviceController, EmulationDriver>("dralaria.driver.emulator")
            .AddTransient<dralaria.primitives.service.interfaces.IUnitFactory, module.service.EmulationFactory>()
            .AddTransient<dralaria.boilerplate.data.service.IFactoryDataProcessor, module.service.EmulationDPFactory>()
            .AddTransient<IPersonAccessChecker, PersonAccessChecker>();
    }
}
