/*
 * Registration helpers for the container: a JSON-backed options factory, a name-keyed service
 * factory reachable through three service types, registration of all matching types found in
 * assemblies, specialization wrappers, and lookup by name from a provider. Helpers built on
 * TryAddSingleton leave an existing registration for the same service type untouched, so a
 * repeated call has no effect, while the transient helpers add a new registration on every call.
 */
namespace Microsoft.Extensions.DependencyInjection
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.DependencyInjection.Extensions;
    using Microsoft.Extensions.Options;

    using Newtonsoft.Json;

    public static class Xtensions
    {
        /// <summary>
        /// Because of TryAddSingleton, only the first call for a given TOptions takes effect,
        /// including its section name.
        /// </summary>
        public static IServiceCollection AddJsonOptions<TOptions>(this IServiceCollection @this, string configurationSectionName = null) where TOptions : class, new()
            => @this.Apply(
                x => x.TryAddSingleton<IOptionsFactory<TOptions>>(
                    serviceProvider =>
                    {
                        var configuration = serviceProvider.GetRequiredService<Microsoft.Extensions.Configuration.IConfiguration>();
                        // A null or blank section name deserializes the whole root configuration;
                        // a name such as "Smtp" narrows it to that section.
                        if (configurationSectionName.IsNotNullOrWhitespace())
                        {
                            configuration = configuration.GetSection(configurationSectionName);
                        }

                        return new JsonOptionsFactory<TOptions>(
                            configuration: configuration,
                            setups: serviceProvider.GetRequiredService<IEnumerable<IConfigureOptions<TOptions>>>(),
                            postConfigures: serviceProvider.GetRequiredService<IEnumerable<IPostConfigureOptions<TOptions>>>(),
                            logger: serviceProvider.GetService<Microsoft.Extensions.Logging.ILogger<JsonOptionsFactory<TOptions>>>()
                        );
                    }
                )
            );

        #region ServiceFactoryByName

        /// <summary>
        /// The concrete ServiceFactoryByName is registered once and both interfaces resolve to that
        /// same singleton, so names added through IServiceCollectionByName are returned by
        /// IServiceFactoryByName. configureServiceFactory runs once, when the singleton is first
        /// resolved, with the provider doing the resolving.
        /// </summary>
        public static IServiceCollection AddServiceFactoryByName<TService>(this IServiceCollection @this, Action<IServiceProvider, IServiceCollectionByName<TService>> configureServiceFactory = null) where TService : class
            => @this
                .Apply(
                    x => x.TryAddSingleton<ServiceFactoryByName<TService>>(
                        serviceProvider => new ServiceFactoryByName<TService>()
                            .Apply(serviceFactory => configureServiceFactory?.Invoke(serviceProvider, serviceFactory))
                    )
                )
                .Apply(
                    x => x.TryAddSingleton<IServiceFactoryByName<TService>>(
                        serviceProvider => serviceProvider.GetRequiredService<ServiceFactoryByName<TService>>()
                    )
                )
                .Apply(
                    x => x.TryAddSingleton<IServiceCollectionByName<TService>>(
                        serviceProvider => serviceProvider.GetRequiredService<ServiceFactoryByName<TService>>()
                    )
                );

        #endregion

        #region Registration of TypesFromAssemblies

        /// <summary>
        /// Registers every non-abstract class in the assemblies assignable to T under
        /// T; duplicates across calls are added again rather than skipped.
        /// </summary>
        public static IServiceCollection RegisterAllTypesFromAssemblies<T>(this IServiceCollection @this, IEnumerable<System.Reflection.Assembly> assemblies, ServiceLifetime lifetime = ServiceLifetime.Transient)
        {
            // Each matching type becomes a descriptor whose service type is T, so IEnumerable<T>
            // resolves all of them and a single T resolves the last one registered.
            assemblies
                .SelectMany(
                    assembly => assembly.DefinedTypes
                        .Where(typeInfo => typeInfo.IsClass && !typeInfo.IsAbstract && typeof(T).IsAssignableFrom(typeInfo))
                )
                .Select(
                    type => new ServiceDescriptor(typeof(T), type, lifetime)
                )
                .AddTo(@this);

            return @this;
        }

        public static IServiceCollection AddSingletonsFromAssemblies<T>(this IServiceCollection @this, IEnumerable<System.Reflection.Assembly> assemblies)
            => @this.RegisterAllTypesFromAssemblies<T>(assemblies, ServiceLifetime.Singleton);

        public static IServiceCollection AddTransientsFromAssemblies<T>(this IServiceCollection @this, IEnumerable<System.Reflection.Assembly> assemblies)
            => @this.RegisterAllTypesFromAssemblies<T>(assemblies, ServiceLifetime.Transient);

        /// <summary>
        /// GetCallingAssembly names the assembly whose code called this method, so the scan covers
        /// the caller's types rather than this library's.
        /// </summary>
        public static IServiceCollection AddSingletonsFromCurrentAssembly<T>(this IServiceCollection @this)
            => @this.AddSingletonsFromAssemblies<T>(new[] { System.Reflection.Assembly.GetCallingAssembly() });

        public static IServiceCollection AddTransientsFromCurrentAssembly<T>(this IServiceCollection @this)
            => @this.AddTransientsFromAssemblies<T>(new[] { System.Reflection.Assembly.GetCallingAssembly() });

        #endregion

        #region Specialization

        /// <summary>
        /// The wrapper is created on first resolve, calling implementationFactory once; a second
        /// registration for the same TService and TSpecializedFor pair is ignored.
        /// </summary>
        public static IServiceCollection AddSingletonSpecialized<TService, TSpecializedFor>(this IServiceCollection @this, Func<TService> implementationFactory)
        {
            @this.TryAddSingleton<IServiceSpecialization<TService, TSpecializedFor>>(
                _ => new ServiceSpecialization<TService, TSpecializedFor>(implementationFactory())
            );
            return @this;
        }

        public static IServiceCollection AddSingletonSpecialized<TService, TImplementation, TSpecializedFor>(this IServiceCollection @this) where TImplementation : class, TService
        {
            // TImplementation is added as a singleton itself if not already present, and the
            // wrapper holds that same container-owned instance.
            @this.TryAddSingleton<TImplementation>();
            @this.TryAddSingleton<IServiceSpecialization<TService, TSpecializedFor>>(
                serviceProvider => new ServiceSpecialization<TService, TSpecializedFor>(serviceProvider.GetRequiredService<TImplementation>())
            );
            return @this;
        }

        /// <summary>
        /// Each call adds another registration, and every resolve builds a new wrapper around a
        /// fresh implementationFactory result.
        /// </summary>
        public static IServiceCollection AddTransientSpecialized<TService, TSpecializedFor>(this IServiceCollection @this, Func<TService> implementationFactory)
            => @this.AddTransient<IServiceSpecialization<TService, TSpecializedFor>>(
                _ => new ServiceSpecialization<TService, TSpecializedFor>(implementationFactory())
            );

        public static IServiceCollection AddTransientSpecialized<TService, TImplementation, TSpecializedFor>(this IServiceCollection @this) where TImplementation : class, TService
        {
            // TImplementation is registered as transient on every call, so each wrapper receives
            // its own new instance.
            @this.AddTransient<TImplementation>();
            @this.AddTransient<IServiceSpecialization<TService, TSpecializedFor>>(
                serviceProvider => new ServiceSpecialization<TService, TSpecializedFor>(serviceProvider.GetRequiredService<TImplementation>())
            );
            return @this;
        }

        #endregion

        /// <summary>
        /// Fails in GetRequiredService when no name factory was added for TService, and in Get when
        /// the name is not registered.
        /// </summary>
        public static TService GetServiceByName<TService>(this IServiceProvider @this, string name)
            => @this.GetRequiredService<IServiceFactoryByName<TService>>().Get(name);
    }
}
