/*
 * Registers the BACnet server driver's services with the host container, but only when the
 * configuration has a top-level section keyed by DriverConst.ASM.
 */
using dralaria.boilerplate.common.services;
using dralaria.driver.bacnet_server.module.api;
using dralaria.driver.bacnet_server.module.api.interfaces;
using dralaria.driver.bacnet_server.module.consts;
using dralaria.driver.bacnet_server.module.handlers;
using dralaria.driver.bacnet_server.module.services.repository;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.bacnet_server.module.services;

public class BacnetServerDi : IDiModule
{
  public void ConfigureServices(IServiceCollection services, IConfiguration config)
  {
    // Registers only when the host's settings hold this driver's section.
    if (!config.GetChildren().Any(x => x.Key == DriverConst.ASM)) return;

    CommonServices.AddDbContextFactory<BacnetServerContext>(services, config);

    services.AddSingleton<IBacnetServerRepository, BacnetServerRepository>();

    // The driver is scoped and both factories are transient, while the repository, device manager
    // and read-property handler are singletons shared by every driver scope.
    services
        .AddScoped<IDeviceController, BacnetServerDriver>()
        .AddTransient<IUnitFactory, BacnetServerFactory>()
        .AddSingleton<DeviceManager>()
        .AddSingleton<ReadPropertyHandler>()
        .AddTransient<IBacnetServerApiFactory, BacnetServerApiFactory>();
  }
}
