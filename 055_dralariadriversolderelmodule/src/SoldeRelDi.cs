using dralaria.primitives;
using dralaria.primitives.consts;
using dralaria.primitives.server;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.solderel.module;


/// <summary>
/// Di module for SoldeRel.AC driver implementation
/// </summary>
public class SoldeRelDi : IDiModule
{
    /// <inheritdoc />
    public SoldeRelDi()
    {
        // Lists the shared services this module asks the host for; MediatR handlers are then
        // registered from this assembly so request handlers here are found without listing each
        // one.
        base.DiParameters = new[] { DiKeys.MEDIATOR, DiKeys.DATA_BUS, DiKeys.LOCALIZER, DiKeys.SYSMSG_QUEUE };
        Configure(services =>
            services.AddMediatR(cfg => { cfg.RegisterServicesFromAssemblyContaining<SoldeRelDi>(); }));
    }
}
