/*
 * Registers the OPC DA driver with dependency injection, but only when the configuration holds the
 * section named by DriverConsts.ASM; otherwise nothing is added. RegisterServices adds the shared
 * pieces first: MediatR handlers from this assembly, the API factory and the change observable.
 * ConfigureServices then adds the device controller, the unit factory and the core logger.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

using MediatR;

using dralaria.lib.driver;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using dralaria.driver.opc.da.module.consts;

using dralaria.driver.opc.da.module.api.impl;
using dralaria.driver.opc.da.module.api.interfaces;
using dralaria.driver.opc.da.module.interfaces;
using dralaria.driver.opc.da.module.services;

namespace dralaria.driver.opc.da.module
{
	public class OpcDaDi : IDiModule
	{
		/// <summary>
		/// The host offers the driver only when its settings hold the module's section.
		/// </summary>
		public void ConfigureServices(IServiceCollection services, IConfiguration config)
		{
			if (!config.GetSection(DriverConsts.ASM).Exists())
				return;
			RegisterServices(services);
			// The controller is scoped and the factory transient, while the core logger is shared
			// by the whole container.
			services.AddScoped<IDeviceController, OpcDaDriver>()
				.AddTransient<IUnitFactory, OpcDaFactory>()
				.AddSingleton<AxxOpcRcw.ILogger, OpcLogger>();
		}

		public void RegisterServices(IServiceCollection services)
		{
			services.AddMediatR(cfg => cfg.RegisterServicesFromAssemblyContaining<OpcDaDi>());
			services.AddSingleton<IOpcDaApiFactory, OpcDaApiFactory>();
			// One observable instance serves the whole container, so every subscriber shares the
			// same observer list.
			services.AddSingleton<IConfigurationChangesObservable, ConfigurationChangesObservable>();
		}
	}
}
