using System.Reflection;
using dralaria.lib.am.client.module;
using dralaria.lib.core.module.containers;
using dralaria.lib.metrics.module.container;
using dralaria.primitives;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyModel;

namespace dralaria.common.module.services;

/// <summary>
/// Registers what the host's classes take: the core services, metrics, the access-manager client,
/// AutoMapper and MediatR over the program's assemblies, and every IDiModule that the program ships
/// (lib driver, draw and the driver modules), each with the one configuration.
/// </summary>
public static class DralariaCommonServices
{
    public static IServiceCollection AddDralariaCommonService(this IServiceCollection services, IConfiguration configuration)
    {
        // The program's own assemblies: the host and the projects it references.
        var assemblies = DependencyContext.Default!.RuntimeLibraries
            .Where(l => l.Type == "project")
            .Select(l => Assembly.Load(new AssemblyName(l.Name)))
            .Append(Assembly.GetEntryAssembly()!)
            .Distinct()
            .ToArray();

        services.ConfigureCoreDralariaServices(configuration)
            .ConfigureMetricServices(configuration)
            .AddAmGrpcClient(configuration)
            .AddAutoMapper(_ => { }, assemblies)
            .AddMediatR(cfg => cfg.RegisterServicesFromAssemblies(assemblies));

        foreach (var module in assemblies
                     .SelectMany(a => a.GetTypes())
                     .Where(t => typeof(IDiModule).IsAssignableFrom(t) && t is { IsAbstract: false, IsInterface: false } && t.GetConstructor(Type.EmptyTypes) != null)
                     .OrderBy(t => t.FullName))
        {
            ((IDiModule)Activator.CreateInstance(module)!).ConfigureServices(services, configuration);
        }

        return services;
    }
}
