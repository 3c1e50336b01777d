using dralaria.lib.metrics.module.interfaces;
using dralaria.lib.metrics.module.models;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

using Prometheus;

namespace dralaria.lib.metrics.module.container;

public static class MetricServices
{
    public static IServiceCollection ConfigureMetricServices(this IServiceCollection services,
        IConfiguration configuration)
    {
        var sec = configuration.GetSection("ServiceConfiguration");
        var metricServerSection = sec.GetSection("MetricServer");
        //Config
        var metricServerConfig = metricServerSection.Get<MetricServerOptions>() ??
                                 new MetricServerOptions();

        // A dedicated registry is used instead of the static default one, so this server exposes
        // only collectors created through this factory.
        var registry = new CollectorRegistry();
        var factory = Metrics.WithCustomRegistry(registry);
        var metricServer = new MetricServer(metricServerConfig.Hostname,
                                            metricServerConfig.Port,
                                            "metrics/",
                                            registry);


        //Config
        services.Configure<MetricServerOptions>(
                                                opt => metricServerSection.Bind(opt));
        // This binds from the configuration root, not from "ServiceConfiguration", so the Metrics
        // array is read from a top-level "Metrics" key.
        services.Configure<MetricOptions>(opt=>configuration.Bind(opt));
        
        //Services
        services.AddSingleton<IMetricServer>(metricServer);
        services.AddSingleton<IMetricFactory>(factory);
        services.AddSingleton<ICollectorRegistry>(registry);
        services.AddSingleton<IMetricCollector, IxrarenMetricCollector>();
        services.AddSingleton<IMetricEventObserver, MetricEventObserver>();
        services.AddHostedService<IxrarenMetricWorker>();

        return services;
    }
}
