/*
 * Registers what is needed to build a TConfiguration options object through a custom options
 * factory. It adds a singleton parameters object, created on first resolve and adjusted by the
 * optional callback, and that factory as the IOptionsFactory for TConfiguration.
 */
using System;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Brivimex.Service;

namespace Microsoft.Extensions.DependencyInjection;

public static class Xtensions
{
    public static IServiceCollection AddBrivimexServiceConfigurationOptions<TConfiguration>(this IServiceCollection @this, Action<ServiceConfigurationOptionsFactoryParameters<TConfiguration>> configureParameters = null) where TConfiguration : class, new()
    {
        // Because of TryAddSingleton, a later call, including its callback, is ignored when
        // parameters for the same TConfiguration are already registered.
        @this.TryAddSingleton<IServiceConfigurationOptionsFactoryParameters<TConfiguration>>((IServiceProvider serviceProvider) => new ServiceConfigurationOptionsFactoryParameters<TConfiguration>().Apply(x =>
        {
            configureParameters?.Invoke(x);
        }));
        @this.TryAddSingleton<Microsoft.Extensions.Options.IOptionsFactory<TConfiguration>, ServiceConfigurationOptionsFactory<TConfiguration>>();

        return @this;
    }
}
