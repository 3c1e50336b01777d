/*
 * Registers the core services and binds two parts of the ServiceConfiguration section to options.
 * The IxrarenCache child fills MemoryCacheEntryOptions, and IxrarenLocalization fills
 * IxrarenLocalizationOptions, which the localizers read for their default culture.
 */
using dralaria.boilerplate.common.localization;
using dralaria.lib.core.module.services;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.lib.core.module.containers
{

    public static class DralariaServices
    {
        public static IServiceCollection ConfigureCoreDralariaServices(this IServiceCollection services, IConfiguration configuration)
        {
            IConfigurationSection serviceConfigurationSection = configuration.GetSection("ServiceConfiguration");
            services.Configure<MemoryCacheEntryOptions>((opt) =>
            {
                // Binding runs inside the configure delegate, so the section is read when the
                // options are first resolved, not while services are registered.
                serviceConfigurationSection.GetSection("IxrarenCache").Bind(opt);
            });
            services.Configure<IxrarenLocalizationOptions>((opt) =>
            {
                serviceConfigurationSection.GetSection("IxrarenLocalization").Bind(opt);

            });
            return services.AddHttpContextAccessor()
                .AddMemoryCache()
                .AddTransient<IUidGenerator<IUnit>, AxIdGen>()
                .AddSingleton<IDriverContext, DriverContext>()
                .AddTransient(typeof(IStringLocalizer<>), typeof(Localizer<>))
                .AddSingleton<IStringLocalizerFactory, StringLocalizerFactory>()
                .AddSingleton<IIxrarenRouter, Router>()
                .AddSingleton<IMetaProviderFactory, MetaProviderFactory>()
                .AddTransient(typeof(IMetaProvider<>), typeof(MetaUnitProvider<>))
                .AddSingleton<ICache, Cache>()
                .AddTransient<IFactory, Factory>()
                ;
        }
    }
}
