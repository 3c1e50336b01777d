/*
 * Registers the SNMP driver's services and options, and has AutoMapper and MediatR scan this
 * assembly, when the host configuration holds the driver's section.
 */
using dralaria.driver.snmp.module.api.impl;
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.consts;
using dralaria.driver.snmp.module.interfaces;
using dralaria.driver.snmp.module.services;
using dralaria.lib.snmp.module.interfaces;
using dralaria.lib.snmp.module.models;
using dralaria.lib.snmp.module.services;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;


namespace dralaria.driver.snmp.module;

public class SnmpDi : IDiModule
{
  /// <summary>
  /// The section must be a top-level key, because only the root's direct children are checked.
  /// </summary>
  public void ConfigureServices(IServiceCollection services, IConfiguration config)
  {
    // Registers only when the host's settings hold this driver's section.
    if (!config.GetChildren().Any(x => x.Key == "dralaria.driver.snmp")) return;

    // Each version's concrete API is scoped, and each keyed ICommandApi entry resolves it through
    // Decorate, so within one scope the decorated chain wraps that scope's single inner instance.
    // The observable and the manager are singletons, so their state is shared across scopes.
    // SnmpOptions and SnmpManagerOptions both bind from the same section, so one set of keys feeds
    // both.
    services
      .AddScoped<ICommandApiV1, CommandApiV1>()
      .AddScoped<ICommandApiV2, CommandApiV2>()
      .AddScoped<ICommandApiV3, CommandApiV3>()
      .AddKeyedScoped<ICommandApi>(Driver.Services.API_V1, (sp, key) => sp.Decorate<ICommandApiV1>())
      .AddKeyedScoped<ICommandApi>(Driver.Services.API_V2, (sp, key) => sp.Decorate<ICommandApiV2>())
      .AddKeyedScoped<ICommandApi>(Driver.Services.API_V3, (sp, key) => sp.Decorate<ICommandApiV3>())
      .AddScoped<IDeviceController, SnmpDriver>()
      .AddTransient<IUnitFactory, SnmpFactory>()
      .AddTransient<ISession, Session>()
      .AddTransient<ISnmpApi, SnmpApi>()
      .AddSingleton<IConfigurationChangesObservable, ConfigurationChangesObservable>()
      .AddSingleton<ISnmpManager, SnmpManager>()
      .Configure<SnmpOptions>(opt => config.GetSection("dralaria.driver.snmp").Bind(opt))
      .Configure<SnmpManagerOptions>(opt => config.GetSection("dralaria.driver.snmp").Bind(opt))
      .AddAutoMapper(typeof(SnmpDi))
      .AddMediatR(cfg => cfg.RegisterServicesFromAssemblyContaining<SnmpDi>());
  }
}
