using dralaria.boilerplate.common.services;
using dralaria.boilerplate.data.service;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.interfaces;
using dralaria.driver.bolid.module.service;
using dralaria.driver.bolid.module.services;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.bolid.module;

public class BolidDi : IDiModule
{
  public void ConfigureServices(IServiceCollection services, IConfiguration config)
  {
    // Registration happens only when the configuration has a top-level "dralaria.drivers.bolid" or
    // "dralaria.driver.bolid" section; otherwise the driver adds no services at all.
    if (config.GetChildren().Any(x => x.Key.Equals("dralaria.drivers.bolid")) ||
        config.GetChildren().Any(x => x.Key.Equals("dralaria.driver.bolid")))
    {
      services.AddMediatR(cfg => { cfg.RegisterServicesFromAssemblyContaining<BolidDi>(); });

      // Options always bind from "dralaria.driver.bolid", even when only the "drivers" key was
      // present.
      services.AddOptions<BolidOptions>().Configure(opt => config.GetSection("dralaria.driver.bolid").Bind(opt));

      // The links and device records live in the common SQLite file; each caller creates its own
      // context from the factory, and the one repository's semaphore orders every call, so the
      // event loop's writes never meet an upload's or an import's reads.
      CommonServices.AddDbContextFactory<BolidContext>(services, config);

      services.AddScoped<IDeviceController, BolidDriver>()
              .AddTransient<IUnitFactory, BolidFactory>()
              .AddTransient<IFactoryDataProcessor, BolidDPFactory>()
              .AddTransient<IBolidApiFactory, BolidApiFactory>()
              .AddSingleton<IBolidRepository, BolidRepository>();
    }
  }
}
