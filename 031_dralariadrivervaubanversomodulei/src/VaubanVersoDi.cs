/*
 * Builds an Autofac container for the driver's internal services. Configure registers the caller's
 * logger and database context as instances, then registers the HTTP client, repository, helpers,
 * pollers, endpoint classes, reader action handler and configuration download manager, and builds
 * the container. Types registered by type get Autofac's default lifetime, which is a new instance
 * on each resolve. The two registered instances are shared by every consumer. If anything throws,
 * the error is logged and null is returned instead of a container.
 */
using Autofac;
using dralaria.driver.vauban_verso.module.impl.ActionHandlers;
using dralaria.driver.vauban_verso.module.impl.Communication;
using dralaria.driver.vauban_verso.module.impl.Communication.VaubanEndpoints;
using dralaria.driver.vauban_verso.module.impl.Entities;
using dralaria.driver.vauban_verso.module.impl.Enums;
using dralaria.driver.vauban_verso.module.impl.Helpers;
using dralaria.driver.vauban_verso.module.impl.Helpers.Interfaces;
using dralaria.driver.vauban_verso.module.impl.Managers;
using dralaria.driver.vauban_verso.module.impl.Polling;
using dralaria.driver.vauban_verso.module.impl.Repository;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.vauban_verso.module.impl;

internal class VaubanVersoDi
{
    private void RegisterHelpers(ContainerBuilder builder)
    {
        // Each helper can be resolved only through its interface, so consumers must depend on the
        // interface type.
        builder.RegisterType<Md5HashingHelper>().As<IMd5HashingHelper>();
        builder.RegisterType<ServerHelper>().As<IServerHelper>();
        builder.RegisterType<UnitHelper>().As<IUnitHelper>();
        builder.RegisterType<CustomNameHelper>().As<ICustomNameHelper>();
    }

    private void RegisterPolling(ContainerBuilder builder)
    {
        builder.RegisterType<EventPolling>().As<IEventPolling>();
        builder.RegisterType<StatePolling>().As<IStatePolling>();
        builder.RegisterType<Md5HashingHelper>().As<IMd5HashingHelper>();
    }

    private void RegisterEndpoints(ContainerBuilder builder)
    {
        // Endpoint classes are registered as themselves, so consumers ask for the concrete class;
        // no interface resolves to them.
        builder.RegisterType<VaubanEndpointsBase>().AsSelf();
        builder.RegisterType<VaubanDoorEndpoints>().AsSelf();
        builder.RegisterType<VaubanEventEndpoints>().AsSelf();
        builder.RegisterType<VaubanReaderEndpoints>().AsSelf();
        builder.RegisterType<VaubanSecurityLevelEndpoints>().AsSelf();
        builder.RegisterType<VaubanUnitEndpoints>().AsSelf();
    }

    private void RegisterContext(ContainerBuilder builder, VaubanContext dbContext)
    {
        // The context passed in becomes one shared instance. Autofac disposes registered instances
        // along with the container unless they are marked externally owned.
        builder.RegisterInstance(dbContext).As<VaubanContext>();

        builder.RegisterType<EventRepository>().As<IEventRepository>();                 
    }

    public IContainer? Configure(ILogger logger, VaubanContext dbContext)
    {
        try
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstance(logger).As<ILogger>();
            builder.RegisterType<VaubanHttpClient>().As<IClient>();

            RegisterContext(builder, dbContext);
            RegisterHelpers(builder);
            RegisterPolling(builder);
            RegisterEndpoints(builder);

            builder.RegisterType<ReaderActionHandler>().As<IActionHandler<Reader, ReaderActionEnum>>();
            builder.RegisterType<DownloadConfigurationManager>().As<IDownloadConfigurationManager>();
            return builder.Build();
        }
        catch (Exception e)
        {
            logger.LogError(
                $"VaubanVersoDi Configure error: {e.Message} || {e.InnerException} || {e.StackTrace}");
        }

        // This line is reached only after a failure, so callers must check for null before
        // resolving anything.
        return null;
    }
}
