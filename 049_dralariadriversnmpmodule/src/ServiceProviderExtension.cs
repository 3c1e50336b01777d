/*
 * Builds the command API for one protocol version by resolving its scoped implementation and
 * wrapping it in decorators chosen by SnmpOptions.
 */
using dralaria.driver.snmp.module.api.decorators;
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.driver.snmp.module.api.models;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;


namespace dralaria.driver.snmp.module;

internal static class ServiceProviderExtension
{
  public static ICommandApi Decorate<TInner>(this IServiceProvider serviceProvider) where TInner : class, ICommandApi
  {
    ICommandApi api = serviceProvider.GetRequiredService<TInner>();
    var options = serviceProvider.GetRequiredService<IOptions<SnmpOptions>>();

    if (options.Value.EnableTimeouts) api = ActivatorUtilities.CreateInstance<TimeoutCommandApiDecorator>(serviceProvider, api);
    if (options.Value.EnableApiLogging) api = ActivatorUtilities.CreateInstance<LoggingCommandApiDecorator>(serviceProvider, api);
    // Applied last and unconditionally, so the tree limiter is outermost: a call passes the
    // limiter, then logging, then timeout (each only if enabled), then the inner API.
    api = ActivatorUtilities.CreateInstance<TreeLimiterCommandApiDecorator>(serviceProvider, api);

    return api;
  }
}
