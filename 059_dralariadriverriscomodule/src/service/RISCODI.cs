/*
 * Registers the RISCO driver as a scoped IDeviceController, plus its unit factory and API as
 * transient services that are created anew on each resolution.
 */
using dralaria.driver.risco.module.logic;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.risco.module.service;
public class RISCODI : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration configuration)
    {
        // The host offers the driver only when its settings hold the module's section.
        if (!configuration.GetChildren().Any(x => x.Key == Const.ASM_NAME))
            return;

        services.AddScoped(typeof(IDeviceController), typeof(RISCODriver))
                .AddTransient(typeof(IUnitFactory), typeof(RISCOFactory))
                .AddTransient(typeof(IRISCOAPI), typeof(RISCOAPI));
    }
}
