/*
 * Registers the DEA Security Fusion driver and its unit factory with the host container, but only
 * when the configuration has a top-level section keyed by DriverConst.ASM; otherwise the module
 * adds nothing.
 */
using dralaria.driver.dea_security_fusion.module.consts;
using dralaria.driver.dea_security_fusion.module.service;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using dralaria.primitives.consts;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.dea_security_fusion.module;

public class DeaSecurityFusionDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // GetChildren returns only direct child sections, so a matching key nested deeper does not
        // enable the module.
        if (!config.GetChildren().Any(x => x.Key == DriverConst.ASM)) return;
        services.AddScoped<IDeviceController, DeaSecurityFusionDriver>().AddTransient<IUnitFactory, DeaSecurityFusionFactory>();
    }
}
