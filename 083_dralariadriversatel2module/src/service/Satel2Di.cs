/*
 * Registers the driver's controller and unit factory for dependency injection only when the
 * configuration has a top-level key exactly matching DriverConst.ASM.
 */
using dralaria.driver.satel2.module.consts;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace dralaria.driver.satel2.module.service
{
    public class Satel2Di : IDiModule
    {
        public void ConfigureServices(IServiceCollection services, IConfiguration config)
        {
            // The host offers the driver only when its settings hold the module's section.
            if (!config.GetChildren().Any(x => x.Key == DriverConst.ASM))
                return;

            // One driver instance per scope; the next line gives each resolve a new factory.
            services.AddScoped<IDeviceController, Satel2Driver>();
            services.AddTransient<IUnitFactory, Satel2Factory>();
        }
    }
}
