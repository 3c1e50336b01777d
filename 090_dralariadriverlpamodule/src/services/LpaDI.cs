using dralaria.driver.lpa.module.api;
using dralaria.driver.lpa.module.consts;
using dralaria.driver.lpa.module.models;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.lpa.module.services;

public class LpaDI : IDiModule {
  public void ConfigureServices(IServiceCollection services, IConfiguration config) {
    if (!config.GetSection(LpaConsts.ASM_NAME).Exists())
      return;
    // One driver per scope; the other three are new on each resolution, the client with an
    // HttpClient of its own.
    services
      .AddScoped<IDeviceController, LpaDriver>()
      .AddTransient<IUnitFactory, LpaFactory>()
      .AddTransient<ILpaApi, LpaApi>()
      .AddHttpClient<ILpaClient, LpaClient>();

    // Binding runs when LpaOptions is built, not here; keys missing from the section leave
    // defaults.
    services.Configure<LpaOptions>(opt => {
      config.GetSection("dralaria.driver.lpa")
        .Bind(opt);
    });
  }
}
