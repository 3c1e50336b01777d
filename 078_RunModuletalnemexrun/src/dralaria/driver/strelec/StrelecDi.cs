using dralaria.boilerplate.common.services;
using dralaria.driver.adapter.services;
using dralaria.driver.strelec.module;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.strelec
{
    /// <summary>
    /// Registers the panel driver (its event-number database, unit factory and controller) with the
    /// host container when the host's settings hold its section.
    /// </summary>
    public class StrelecDi : IDiModule
    {
        public void ConfigureServices(IServiceCollection services, IConfiguration configuration)
        {
            if (!configuration.GetChildren().Any(x => x.Key == "dralaria.driver.strelec")) return;

            CommonServices.AddSplitDbContextFactory<StrelecContext>("dralaria.driver.strelec", services, configuration);
            services.AddTransient<IUnitFactory, StrelecFactory>()
                .AddScoped<IDeviceController, StrelecModule>()
                .AddBaseServices();
        }
    }
}
