using dralaria.driver.forteza.module.api;
using dralaria.driver.forteza.module.consts;
using dralaria.driver.forteza.module.interfaces;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.forteza.module.services
{
    /// <summary>
    /// Dependency injection module for the driver: its controller, unit factory, line API and maps.
    /// </summary>
    public class FortezaDi : IDiModule
    {
        public FortezaDi(){ }

        public void ConfigureServices(IServiceCollection services, IConfiguration config)
        {
            // Registers only when the host's settings hold this driver's section.
            if (!config.GetChildren().Any(x => x.Key == Objects.ASM_NAME)) return;

            services.AddAutoMapper(typeof(FortezaDi));
            services.AddScoped<IDeviceController, FortezaDriver>()
                .AddTransient<IUnitFactory, FortezaFactory>()
                .AddTransient<IFortezaApi, FortezaApi>();
        }
    }
}
