using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Brivimex.Service.Scm;
using Brivimex.Service.Scm.Client;

namespace Microsoft.Extensions.DependencyInjection;

public static class Xtensions
{
    /// <summary>
    /// Adds service control manager as a client to a Microsoft dependency injection service collection.
    /// </summary>
    /// <param name="this">The service collection to add the service control manager client to.</param>
    /// <returns>The modified service collection.</returns>
    public static IServiceCollection AddScmClient(this IServiceCollection @this)
    {
        // TryAdd keeps any registration made earlier, so calling this more than once, or after a
        // custom registration, changes nothing.
        @this.TryAddSingleton<IScmClientFactory, ScmClientFactory>();
        // This registers a second ScmClientFactory singleton with its own instance, separate from
        // the one behind IScmClientFactory.
        @this.TryAddSingleton<IFactory<IScmClient>, ScmClientFactory>();
        // Transient, so every resolve builds a new client on the host's own node and blocks until
        // it has initialized.
        @this.TryAddTransient(serviceProvider => serviceProvider.GetRequiredService<IFactory<IScmClient>>().Create());
        @this.TryAddSingleton<IServiceClientFactory, ServiceClientFactory>();
        @this.TryAddSingleton<IServiceInstanceClientFactory, ServiceInstanceClientFactory>();

        return @this;
    }

    /// <summary>
    /// These helpers throw when AddScmClient has not been called, because they use
    /// GetRequiredService.
    /// </summary>
    public static IScmClientFactory GetScmClientFactory(this IServiceProvider @this) => @this.GetRequiredService<IScmClientFactory>();
    public static IScmClient GetScmClient(this IServiceProvider @this) => @this.GetRequiredService<IScmClient>();
    public static IServiceClientFactory GetServiceClientFactory(this IServiceProvider @this) => @this.GetRequiredService<IServiceClientFactory>();
    public static IServiceInstanceClientFactory GetServiceInstanceClientFactory(this IServiceProvider @this) => @this.GetRequiredService<IServiceInstanceClientFactory>();
}
