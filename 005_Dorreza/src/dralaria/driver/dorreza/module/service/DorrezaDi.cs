/*
 * Registers the driver's services: DorrezaFactory as a transient unit factory, DorrezaDriver as
 * the scoped device controller, the adapter base services, and MediatR handlers from the driver's
 * assembly.
 */
namespace dralaria.driver.dorreza.module.service;

using dralaria.driver.adapter.services;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

public class DorrezaDi : IDiModule
{
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        services.AddTransient<IUnitFactory, DorrezaFactory>()
            .AddScoped<IDeviceController, DorrezaDriver>()
            .AddBaseServices()
            .AddMediatR(cfg => cfg.RegisterServicesFromAssemblyContaining<DorrezaDriver>());
    }
}
