/*
 * Wires the Cortex driver into the host container: AutoMapper profiles from this assembly, a keyed
 * controller, transient factory and API services, and one factory delegate that builds transports.
 */
using dralaria.driver.cortex.module.api;
using dralaria.driver.cortex.module.api.models;
using dralaria.driver.cortex.module.consts;
using dralaria.driver.cortex.module.transport;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace dralaria.driver.cortex.module.services;

public class CortexDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold the module's section.
        if (!config.GetChildren().Any(x => x.Key == Constants.ASM))
            return;
        services.AddAutoMapper(typeof(CortexDi));
        // The controller is keyed by the same Constants.ASM value used in the section check, so
        // callers must resolve it with that key.
        services.AddKeyedScoped<IDeviceController, CortexDriver>(Constants.ASM).AddTransient<IUnitFactory, CortexFactory>().AddTransient<ICortexApi, CortexService>();
        // Only the delegate is a singleton; each call builds a new CortexTransport from the given
        // info.
        services.AddSingleton<Func<CortexTransportInfo, ICortexTransport>>((CortexTransportInfo info) => new CortexTransport(info));
    }
}
