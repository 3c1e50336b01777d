using dralaria.driver.ixdalin.module.interfaces;
using dralaria.primitives;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.ixdalin.module.services;

/// <inheritdoc />
public class IxdalinDi : IDiModule
{
    /// <summary>
    ///     Method to Init all services. Don't call directly
    /// </summary>
    public static void Init(IServiceCollection services)
    {
        // Registers MediatR handlers from this assembly only, so requests handled elsewhere are
        // not picked up by this call.
        services.AddMediatR(cfg => { cfg.RegisterServicesFromAssemblyContaining<IxdalinDi>(); });
        // Scoped lifetime gives each scope its own configuration service and datasource instance.
        services.AddScoped<IIxdalinConfigurationService, IxdalinConfigurationService>();
        services.AddScoped<IxdalinDatasource>();
    }
}
