/*
 * Registers the Streletz driver's services in the host container, but only when the configuration
 * holds the driver section. It registers the device controller, the unit factory, four use cases
 * and two action executors.
 */
namespace dralaria.driver.streletz.module.service;

using dralaria.driver.streletz.module.consts;
using dralaria.driver.streletz.module.use_cases;
using dralaria.driver.streletz.module.use_cases.actions;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

/// <summary>
/// DI установщик модуля
/// </summary>
public class StreletzDi : IDiModule
{
    /// <summary>
    /// A null config takes the same early return as a missing section, so nothing is registered.
    /// </summary>
    public void ConfigureServices(IServiceCollection services, IConfiguration? config=null)
    {
        // Registers only when the host's settings hold this driver's section.
        if (config?.GetSection(DriverConst.ASM).Exists() != true) return;

        /* Обязательные сервисы */
        services.AddScoped<IDeviceController, StreletzDriver>();
        // Transient, so each resolution gets a new factory, unlike the scoped services.
        services.AddTransient<IUnitFactory, StreletzFactory>();

        /* UseCase'ы */
        services.AddScoped<DownloadConfigurationUseCase>();
        services.AddScoped<PerformActionUseCase>();
        services.AddScoped<StateManagementUseCase>();
        services.AddScoped<ProcessBroadcastEventsUseCase>();

        /* Стратегии исполнения действий */
        services.AddScoped<IActionExecutor, DeviceCommandActionExecutor>();
        // Both executors share one interface. Resolving IEnumerable<IActionExecutor> yields both.
        // Resolving a single instance yields this last registration.
        services.AddScoped<IActionExecutor, UserManagementActionExecutor>();
    }
}
