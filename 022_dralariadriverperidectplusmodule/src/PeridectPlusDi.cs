using dralaria.primitives;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.peridect_plus.module;

/// <summary>
/// Registers this assembly's MediatR handlers in the shared container when the module is
/// constructed, so the module must be created before the container is built.
/// </summary>
public sealed class PeridectPlusDi : IDiModule
{
    public PeridectPlusDi()
    {
        DI.Services.AddMediatR(cfg => {
            cfg.RegisterServicesFromAssemblyContaining<PeridectPlusDi>();
        });
    }
}
