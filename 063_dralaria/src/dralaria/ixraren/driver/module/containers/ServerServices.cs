/*
 * Two IServiceCollection extension methods set up the host's dependency injection.
 * ConfigureServerServices adds gRPC and MVC controllers, binds PassageOptions to the "Passages"
 * configuration section and registers the module's services. AddJobs registers Quartz jobs and the
 * hosted service that runs the scheduler.
 */
using dralaria.ixraren.driver.module.grpc;
using dralaria.ixraren.driver.module.models.options;
using dralaria.ixraren.driver.module.services;
using dralaria.ixraren.driver.module.services.data_importers;
using dralaria.ixraren.driver.module.workers;
using dralaria.ixraren.driver.module.access_manager.services.data_providers;
using dralaria.ixraren.driver.module.adapters.nbl;
using dralaria.ixraren.driver.module.repository;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.primitives.service.interfaces;
using Grpc.Net.Client;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Quartz;
using Scrutor;
using static Grpc.Core.Metadata;

namespace dralaria.ixraren.driver.module.containers;

/// <summary>
/// Service registration Config
/// </summary>
internal static class ServerServices
{
    /// <summary>
    /// The gRPC server, its services and the options the host binds
    /// </summary>
    internal static IServiceCollection ConfigureServerServices(
        this IServiceCollection services,
        IConfiguration configuration)
    {
        services.AddGrpc();
        services.AddControllers();
        // Binds PassageOptions to the "Passages" section, so consumers read those values through
        // the options interfaces.
        services.Configure<PassageOptions>(configuration.GetSection("Passages"));

        // These singletons give every request and gRPC call one shared instance, and any state it
        // holds, for the app's lifetime.
        services.AddSingleton<ProcessManager>();
        services.AddSingleton<IGrpcCancellationTokenStore, GrpcCancellationTokenStore>();
        // Transient registrations create a new instance each time one is resolved, so nothing
        // carries over between uses.
        services.AddTransient<IMessageProcessor, EventProcessing>();
        services.AddSingleton<AmNodeServer>();
        services.AddTransient<IDataProvider<Person>, PersonProvider>();
        services.AddTransient<IDataProvider<Department>, DepartmentProvider>();
        services.AddTransient<IDataProvider<Level>, LevelProvider>();
        services.AddTransient<IDataProvider<Timezone>, TimezoneProvider>();
        // The passage repository is registered through its own extension method, which also
        // receives the configuration.
        services.AddPassageRepository(configuration);
        services.AddTransient<IExternalEntityResolver, ExternalEntityResolver>();
        services.AddTransient<DataImporter>();
        services.AddTransient<IDataLoader, DataLoader>();

        return services;
    }

    /// <summary>
    /// Add Quarts Jobs
    /// </summary>
    internal static IServiceCollection AddJobs(
        this IServiceCollection services, 
        IConfiguration configuration)
    {
        services.AddScoped<DynamicChannels>();

        // All five jobs are stored durably, because Quartz rejects a job that has no trigger
        // unless it is durable. Only AmFinder gets a trigger here: it fires 15 seconds after the
        // trigger is built, with priority 1. The other four jobs stay registered but idle until
        // something schedules them by their Key.
        services.AddQuartz((q) =>
        {
            //Passage worker setup
            q.AddJob<PassageWorker>((opts) => { opts
                .StoreDurably()
                .WithIdentity(PassageWorker.Key); });

            //AmFinder worker setup
            q.AddJob<AmFinder>((opts) => { opts
                .StoreDurably()
                .WithIdentity(AmFinder.Key); });
            
            q.AddJob<DynamicControllerWorker>((opts) => { opts
                .StoreDurably()
                .WithIdentity(DynamicControllerWorker.Key); });
            
            q.AddJob<PropertySchemeEnhancementWorker>((opts) => { opts
                .StoreDurably()
                .WithIdentity(PropertySchemeEnhancementWorker.Key); });
                
            q.AddJob<DynamicUpdateWorker>((opts) => { opts
                .StoreDurably()
                .WithIdentity(DynamicUpdateWorker.Key); });
            


            //Set up trigger for that particular worker
            q.AddTrigger((opt) => {opt
                .WithIdentity("AmFinder-trigger")
                .ForJob(AmFinder.Key)
                .StartAt(DateBuilder.FutureDate(15, IntervalUnit.Second))
                .WithPriority(1);});

        }).AddQuartzHostedService((q) =>
        {
            // On host shutdown the scheduler waits for running jobs to finish instead of stopping
            // them partway.
            q.WaitForJobsToComplete = true;
        });
        
        return services;
    }
}
