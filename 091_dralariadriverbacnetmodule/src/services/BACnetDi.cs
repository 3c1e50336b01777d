using dralaria.driver.bacnet.module.consts;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.bacnet.module.services;

/// <summary>
/// Registers, when the host's settings hold this driver's section, the driver, its unit factory and the AutoMapper
/// profile that turns discovered devices into units.
/// </summary>
public class BACnetDi : IDiModule
{
    public BACnetDi()
    {
    }

    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        if (!config.GetSection(Objects.ASM_NAME).Exists())
            return;
        services.AddScoped<IDeviceController, BACnetDriver>()
            .AddTransient<IUnitFactory, BACnetFactory>()
            .AddAutoMapper(typeof(BACnetDi));
    }
}
