/*
 * Registers the Rubicon driver with the host's dependency injection container, and does so only
 * when the configuration has a top-level "dralaria.driver.rubicon" section. It adds a factory for
 * RubiconContext, then the base services together with the unit factory, the device controller and
 * the repository, and finally MediatR handlers.
 */
using dralaria.driver.adapter.services;
using dralaria.driver.rubicon.module;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using DRAREREX.Misc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using SharpUtils;
using MediatR;
using dralaria.boilerplate.common.services;

namespace dralaria.driver.rubicon
{
	public class RubiconDi : IDiModule
	{
		public void ConfigureServices(IServiceCollection services, IConfiguration configuration) 
		{
			// Registers only when the host's settings hold this driver's section.
			if (!configuration.GetChildren().Any(x => x.Key == "dralaria.driver.rubicon")) return;

			CommonServices.AddDbContextFactory<RubiconContext>(services, configuration);

			Services.AddBaseServices(services
				.AddTransient<IUnitFactory, RubiconFactory>()
				.AddScoped<IDeviceController, RubiconModule>()
				.AddScoped<IRubiconRepository, RubiconRepository>())
				.AddMediatR(cfg => 
					{
					// Scans the assembly that holds RubiconModule, so MediatR picks up the
					// handlers defined alongside the driver.
					cfg.RegisterServicesFromAssemblyContaining<RubiconModule>();
					});
		}
	}
}
