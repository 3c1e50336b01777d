/*
 * Registers the controller client factory with dependency injection and retrieves it from a
 * provider.
 */
using System;

using Brivimex.NC;

using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class Xtensions
    {
        public static IServiceCollection AddNCControllerClient(this IServiceCollection @this)
        {
            // TryAddSingleton leaves an existing registration alone, so repeated calls are
            // harmless. Resolving the factory also needs an IServiceContext registration.
            @this.TryAddSingleton<INCControllerClientFactory, NCControllerClientFactory>();

            return @this;
        }

        /// <summary>
        /// Throws when the factory has not been registered.
        /// </summary>
        public static INCControllerClientFactory GetNCControllerClientFactory(this IServiceProvider @this)
            => @this.GetRequiredService<INCControllerClientFactory>();
    }
}
