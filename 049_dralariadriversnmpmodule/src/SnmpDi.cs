using dralaria.driver.snmp.module.api.implementations;
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.children;
using dralaria.driver.snmp.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;


namespace dralaria.driver.snmp.module;

public class SnmpDi : IDiModule
{
  public IServiceCollection ConfigureServices(IServiceCollection services, string currentUnitId, IConfiguration config)
  {
    // Each SNMP version key resolves its own scoped command API, wrapped by the same decorator
    // chain, so callers pick the protocol by resolving the keyed service.
    services
      .AddKeyedScoped<ICommandApi>(SnmpVersion.V1, (sp, key) => sp.Decorate<ICommandApiV1>())
      .AddKeyedScoped<ICommandApi>(SnmpVersion.V2, (sp, key) => sp.Decorate<ICommandApiV2>())
      .AddKeyedScoped<ICommandApi>(SnmpVersion.V3, (sp, key) => sp.Decorate<ICommandApiV3>())
      .AddSingleton<IFactory>(sp =>
        ActivatorUtilities.CreateInstance<SnmpFactory>(sp, currentUnitId))
      .AddSingleton<IAbstractionObject>(sp =>
        ActivatorUtilities.CreateInstance<SnmpFactory>(sp, currentUnitId))
      .Configure<SnmpOptions>(opt => config.GetSection("dralaria.driver.snmp").Bind(opt))
      .AddMediatR(cfg => cfg.RegisterServicesFromAssemblyContaining<SnmpDi>());


    return services;
  }
}
