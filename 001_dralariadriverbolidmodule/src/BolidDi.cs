using dralaria.driver.bolid.module.api;
using dralaria.driver.bolid.module.api.models;
using dralaria.primitives;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.bolid.module;

public class BolidDi : IDiModule
{
  public void Register(IServiceCollection services, IConfiguration config)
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

      // One factory and one client instance back several interfaces, so every interface resolves
      // to the same singleton.
      services.AddSingleton<BolidFactory>()
              .AddSingleton(sp => sp.GetRequiredService<BolidFactory>() as IServiceFactory)
              .AddSingleton(sp => sp.GetRequiredService<BolidFactory>() as IUnitFactory)
              .AddSingleton<IDriverEventMediator, DriverEventMediator>()
              .AddSingleton<IBolidClient, BolidClient>()
              .AddSingleton(sp => sp.GetRequiredService<IBolidClient>() as IObjectExplorer)
              .AddSingleton(sp => sp.GetRequiredService<IBolidClient>() as IUpdatableDictionaries)
              .AddHostedService<BolidWorker>();
    }
  }
}
