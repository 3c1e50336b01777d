using dralaria.driver.modbus.module.api.interfaces;
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.decorators;
using dralaria.driver.modbus.module.factories;
using dralaria.driver.modbus.module.framework.behaviors;
using dralaria.driver.modbus.module.framework.handlers;
using dralaria.driver.modbus.module.framework.handlers.commands;
using dralaria.driver.modbus.module.framework.handlers.events;
using dralaria.driver.modbus.module.framework.handlers.queries;
using dralaria.driver.modbus.module.framework.jobs;
using dralaria.driver.modbus.module.framework.jobs.commands;
using dralaria.driver.modbus.module.framework.jobs.events;
using dralaria.driver.modbus.module.framework.jobs.queries;
using dralaria.driver.modbus.module.framework.modules.impl;
using dralaria.driver.modbus.module.framework.modules.observers;
using dralaria.driver.modbus.module.interfaces;
using dralaria.driver.modbus.module.jobs;
using dralaria.driver.modbus.module.notifications;
using dralaria.driver.modbus.module.notifications.commands;
using dralaria.driver.modbus.module.notifications.events;
using dralaria.driver.modbus.module.notifications.queries;
using dralaria.driver.modbus.module.services;
using dralaria.primitives;
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using static dralaria.driver.modbus.module.services.ModbusMessageDispatcher;

namespace dralaria.driver.modbus.module;

/// <summary>
/// Registers the driver's options, services, jobs and MediatR pipeline. TryAdd* adds a service type
/// only if nothing is registered for it yet, so earlier host registrations take precedence.
/// </summary>
public class ModbusDi : IDiModule
{
    public void Register(IServiceCollection services, IConfiguration config)
    {
        //module settings 
        services.Configure<ModbusOptions>(opt =>
        {
            // This bind runs when the options are first built, not at registration time, so it
            // uses the configuration current at that point.
            config.GetSection("dralaria.driver.modbus").Bind(opt);
        });


        //service deps

        //config observable
        services.TryAddSingleton<IConfigurationChangesObservable, ConfigurationChangesObservable>();

        //api factory
        services.TryAddTransient<IModbusApiFactory, ModbusApiFactory>();

        //localizer
        services.TryAddSingleton(typeof(IStringLocalizer<>), typeof(ModbusLocalizerFactory<>));


        //jobs
        services.TryAddSingleton<IJob<GeneralCommandJob>, GeneralCommandJob>();
        // Each job is a singleton under IJob of its own type, so the container holds exactly one
        // instance per job.
        services.TryAddSingleton<IJob<GetScheduledEventsJob>, GetScheduledEventsJob>();
        services.TryAddSingleton<IJob<PollEventsJob>, PollEventsJob>();
        services.TryAddSingleton<IJob<PollingMonitoringJob>, PollingMonitoringJob>();

         //register
        services.TryAddSingleton<IModbusModuleRegister, ModbusModuleRegister>();

        //dispatcher
        services.TryAddSingleton<IMessageDispatcher<HandleCommandContext>, ModbusMessageDispatcher>();

        //mediatr
        services.AddMediatR(cfg => {
            // Scans this assembly for handlers. A request handler already found by the scan makes
            // the matching TryAdd call below add nothing.
            cfg.RegisterServicesFromAssemblyContaining<ModbusDi>();
            });

        //cmd deps
        services.TryAddTransient<IPipelineBehavior<HandleCommandNotification, HandleCommandContext>, StartCommandBehavior>();
        services.TryAddTransient<IPipelineBehavior<StartCommandNotification, HandleCommandContext>, StartCommandDeviceBehavior>();
        services.TryAddTransient<IPipelineBehavior<StartCommandNotification, HandleCommandContext>, StartCommandRegisterBehavior>();
        // Handlers are transient, so each resolution gets a new instance and no state carries
        // between requests.
        services.TryAddTransient<IRequestHandler<StartCommandNotification, HandleCommandContext>, StartCommandHandler>();
        services.TryAddTransient<IRequestHandler<RenewCommandNotification, HandleCommandContext>, RenewCommandHandler>();
        services.TryAddTransient<IRequestHandler<StopCommandNotification, HandleCommandContext>, StopCommandHandler>();

        //event deps
        services.TryAddTransient<IPipelineBehavior<HandleEventNotification, HandleEventContext>, HandleEventBehavior>();
        // One handler per node event: added, changed and removed.
        services.TryAddTransient<IRequestHandler<NodeAddedEventNotification, HandleEventContext>, NodeAddedEventHandler>();
        services.TryAddTransient<IRequestHandler<NodeChangedEventNotification, HandleEventContext>, NodeChangedEventHandler>();
        services.TryAddTransient<IRequestHandler<NodeRemovedEventNotification, HandleEventContext>, NodeRemovedEventHandler>();

        //qry deps
        services.TryAddTransient<IPipelineBehavior<HandleQueryNotification, HandleQueryContext>, HandleQueryBehavior>();
        // HandleQueryNodeBehavior is registered under four closed behavior types, so it runs in
        // the pipeline of each of these query notifications.
        services.TryAddTransient<IPipelineBehavior<HandleQueryNodeNotification, HandleQueryContext>, HandleQueryNodeBehavior>();
        services.TryAddTransient<IPipelineBehavior<NodeDestroyRequestedQueryNotification, HandleQueryContext>, HandleQueryNodeBehavior>();
        services.TryAddTransient<IPipelineBehavior<NodeInitRequestedQueryNotification, HandleQueryContext>, HandleQueryNodeBehavior>();
        services.TryAddTransient<IPipelineBehavior<NodeRefreshRequestedQueryNotification, HandleQueryContext>, HandleQueryNodeBehavior>();
    }
}
