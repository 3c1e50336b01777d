/*
 * Wires the driver into dependency injection as a scoped IDeviceController backed by
 * VanderbiltDriver, with a transient IUnitFactory backed by VanderbiltFactory.
 */
using dralaria.driver.vanderbilt.module.consts;
using dralaria.driver.vanderbilt.module.service;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.vanderbilt.module;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

public class VanderbiltDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetChildren().Any(x => x.Key == DriverConst.ASM)) return;

		// Scoped gives one driver per scope, while transient gives a fresh factory on each
		// resolution.
		services.AddScoped<IDeviceController, VanderbiltDriver>().AddTransient<IUnitFactory, VanderbiltFactory>();
    }
}
