/*
 * Builds a private dependency container for the driver's helpers, managers and services, separate
 * from the host container. The caller's logger and localizer become singletons shared by
 * everything resolved from it. Helpers, managers and services are transient, so each resolution
 * gets a new instance, while DeaMapHandler is a singleton within the built provider. Construction
 * errors are logged and turned into a null result instead of being thrown.
 */
using dralaria.driver.dea_security_fusion.module.impl.DeaMap;
using dralaria.driver.dea_security_fusion.module.impl.Factories;
using dralaria.driver.dea_security_fusion.module.impl.Helpers;
using dralaria.driver.dea_security_fusion.module.impl.Helpers.Interfaces;
using dralaria.driver.dea_security_fusion.module.impl.Managers;
using dralaria.driver.dea_security_fusion.module.impl.Managers.Interfaces;
using dralaria.driver.dea_security_fusion.module.impl.Services;
using dralaria.driver.dea_security_fusion.module.impl.Services.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.dea_security_fusion.module.impl;

internal class DeaFusionContainer
{
    public IServiceProvider? Configure(ILogger logger, IStringLocalizer localizer)
    {
        try
        {
            // Each call builds a fresh collection and provider, so singletons such as
            // DeaMapHandler are shared only within one returned provider, not across calls.
            var serviceCollection = new ServiceCollection();
            // Only the non-generic ILogger is registered and no logging infrastructure is added,
            // so constructors here must take plain ILogger.
            serviceCollection.AddSingleton<ILogger>(logger);
            serviceCollection.AddSingleton<IStringLocalizer>(localizer);
            //Helpers
            serviceCollection.AddTransient<IFusionRootHelper, FusionRootHelper>();
            serviceCollection.AddTransient<IUnitHelper, UnitHelper>();
            serviceCollection.AddTransient<ICustomNameHelper, CustomNameHelper>();
            //Managers 
            serviceCollection.AddTransient<IDownloadConfigurationManager, DownloadConfigurationManager>();
            serviceCollection.AddTransient<IStatePollingManager, StatePollingManager>();
            //Services
            serviceCollection.AddTransient<IUpdateService<Entities.FusionRoot>, FusionRootService>();
            serviceCollection.AddTransient<IUpdateService<Entities.Controller>, ControllerService>();
            serviceCollection.AddTransient<IUpdateService<Entities.Input>, InputService>();
            serviceCollection.AddTransient<IUpdateService<Entities.Line>, LineService>();
            // ControllerService backs two interfaces, but both are transient, so resolving each
            // gives a separate instance with no state shared between them.
            serviceCollection.AddTransient<IControllerDeaMap, ControllerService>();
            // The fully qualified interface name keeps these registrations on the driver's own
            // IActionService.
            serviceCollection.AddTransient<Services.Interfaces.IActionService<Entities.Input>, InputService>();
            serviceCollection.AddTransient<Services.Interfaces.IActionService<Entities.Line>, LineService>();
            serviceCollection.AddTransient<IServiceFactory,  ServiceFactory>();
            serviceCollection.AddSingleton<IDeaMapHandler,  DeaMapHandler>();
            return serviceCollection.BuildServiceProvider();

        }
        catch (Exception e)
        {
            logger.LogError($"VaubanVersoDi Configure error: {e.Message} || {e.InnerException} || {e.StackTrace}");
            // Callers must handle a null provider, which means the container could not be built.
            return null;
        }
    }
}
