/*
 * Wires the driver's device controller, unit factory and API client into dependency injection,
 * gated on the host configuration.
 */
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.st_perimetr.module.service;

///<inheritdoc/>
public class St_PerimetrDi : IDiModule
{
	///<inheritdoc/>
	public void ConfigureServices( IServiceCollection services, IConfiguration config )
	{
		// Registers only when the host's settings hold this driver's section.
		if ( !config.GetChildren().Any( x => x.Key == consts.DriverConst.ASM ) ) return;

		// The controller is scoped, so one instance is shared within a scope; the factory and API
		// client get a fresh instance on each resolve.
		services
				.AddScoped<IDeviceController, St_PerimetrDriver>()
				.AddTransient<IUnitFactory, St_PerimetrFactory>()
				.AddTransient<api.interfaces.IStPerimetrApi, api.St_PerimetrApi>()
				;
	}
}
