using dralaria.driver.hikvision.module.consts;
using dralaria.primitives;
using dralaria.primitives.service;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;

namespace dralaria.driver.hikvision.module.service;

/// <summary>
/// Module hook that adds the driver's services to the host container when the host's settings hold
/// the driver's section.
/// </summary>
public class HikvisionDi : IDiModule
{
    /// <summary>
    /// The controller is scoped, one per scope, while factories are transient and created fresh on
    /// each resolve.
    /// </summary>
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        if (!config.GetChildren().Any(x => x.Key == DriverConst.ASM)) return;

        // Register Driver as the IDeviceController implementation
        services.AddScoped<IDeviceController, HikvisionDriver>();

        // Register the Factory
        services.AddTransient<IUnitFactory, HikvisionFactory>();

        // API và Client Factory
        services.AddTransient<dralaria.driver.hikvision.module.api.interfaces.IHikvisionApiFactory, dralaria.driver.hikvision.module.api.HikvisionApiFactory>();
        services.AddTransient<dralaria.driver.hikvision.module.api.interfaces.IHikvisionClientFactory, dralaria.driver.hikvision.module.api.HikvisionClientFactory>();
    }
}
