/*
 * Registers the Honeywell driver's services only when the configuration has a section named by
 * DriverConstants.ASMNAME; without it the method returns and nothing is added. The device
 * controller is scoped per request, the API factory is a singleton and the unit factory is
 * transient.
 */
using dralaria.driver.honeywell.module.api;
using dralaria.driver.honeywell.module.consts;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.honeywell.service;

public class HoneywellDI : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        if (!config.GetSection(DriverConstants.ASMNAME).Exists())
            return;
        services.AddScoped<IDeviceController, HoneywellDriver>();
        services.AddSingleton<IHoneywellApiFactory, HoneywellApiFactory>();
        services.AddTransient<IUnitFactory, HoneywellFactory>();
        // Adds this assembly as an MVC application part so that controllers declared in it are
        // discovered.
        services.AddMvcCore().AddApplicationPart(typeof(HoneywellDI).Assembly);
    }
}
