/*
 * Registers the ClientNotify factories and a transient client with dependency injection, either
 * from a host builder or directly on a service collection. Shortcut methods on IServiceProvider
 * then resolve each registration.
 */
using System;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using Brivimex.Service;
using Brivimex.Service.Notification.ClientNotify;


namespace Microsoft.Extensions.Hosting
{
  public static class Xtensions
  {
    public static IHostBuilder AddClientNotifyClient(this IHostBuilder @this)
      => @this.ConfigureServices(serviceCollection => serviceCollection.AddClientNotifyClient());
  }
}


namespace Microsoft.Extensions.DependencyInjection
{
  public static class Xtensions
  {
    public static IServiceCollection AddClientNotifyClient(this IServiceCollection @this)
    {
      // Each interface gets its own singleton registration, so the two interfaces resolve to
      // separate factory instances. TryAdd keeps any earlier registration, so repeated calls add
      // nothing.
      @this.TryAddSingleton<IEndpointFactory<IClientNotifyClient>, ClientNotifyClientFactory>();
      @this.TryAddSingleton<IFactory<IClientNotifyClient>, ClientNotifyClientFactory>();

      // Each resolution builds a new client through the synchronous Create, bound to the context's
      // own node.
      @this.TryAddTransient<IClientNotifyClient>(serviceProvider
        => serviceProvider.GetRequiredService<IFactory<IClientNotifyClient>>().Create());

      return @this;
    }

    public static IEndpointFactory<IClientNotifyClient> GetClientNotifyEndpointFactory(this IServiceProvider @this)
      =>  @this.GetRequiredService<IEndpointFactory<IClientNotifyClient>>();

    public static IFactory<IClientNotifyClient> GetClientNotifyClientFactory(this IServiceProvider @this)
      =>  @this.GetRequiredService<IFactory<IClientNotifyClient>>();

    /// <summary>
    /// GetRequiredService throws if AddClientNotifyClient was never called.
    /// </summary>
    public static IClientNotifyClient GetClientNotifyClient(this IServiceProvider @this)
      =>  @this.GetRequiredService<IClientNotifyClient>();

  }
}
