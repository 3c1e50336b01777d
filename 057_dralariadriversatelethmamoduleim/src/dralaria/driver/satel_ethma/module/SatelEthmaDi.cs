using dralaria.driver.satel_ethma.module.consts;
using dralaria.driver.satel_ethma.module.service;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.satel_ethma.module;

/// <summary>
///     Class SatelEthmaDi implements the dependency injection module.
/// </summary>
public class SatelEthmaDi : IDiModule
{
    #region PublicMethods

    /// <summary>
    /// The driver is scoped while the unit factory is transient, so each resolution of IUnitFactory
    /// yields a new factory.
    /// </summary>
    public void ConfigureServices(IServiceCollection services, IConfiguration config)
    {
        // Registers only when the host's settings hold this driver's section.
        if (!config.GetSection(DriverConst.ASM).Exists())
            return;

        services.AddScoped(typeof(IDeviceController), typeof(SatelEthmaDriver))
            .AddTransient(typeof(IUnitFactory), typeof(SatelEthmaFactory));
    }

    #endregion
}
