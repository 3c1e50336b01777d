/*
 * Registers the dtr manager client factory and a transient client, and adds IServiceProvider
 * shortcuts to resolve them and the driver client factories. TryAdd calls keep any existing
 * registration for the same service type.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

using Brivimex.Service;
using Brivimex.Service.DtrHost;
using Brivimex.Driver.Dtr.PREH08;
using Brivimex.Driver.Dtr.PRP18;
using Brivimex.Driver.Dtr.PRX18;

using System;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class Xtensions
    {
        public static IServiceCollection AddDtrManagerClient(this IServiceCollection @this)
        {
            @this.TryAddSingleton<IDtrManagerClientFactory, DtrManagerClientFactory>();
            // This second registration of the same implementation type gets its own singleton, so
            // the two interfaces resolve to distinct factory instances.
            @this.TryAddSingleton<IEndpointFactory<IDtrManagerClient>, DtrManagerClientFactory>();
            // Each resolution blocks on Create for the default node, so the client comes back
            // already initialized; an exception from Initialize surfaces unwrapped from the
            // resolve call.
            @this.TryAddTransient(serviceProvider => serviceProvider.GetRequiredService<IDtrManagerClientFactory>().Create(null).GetAwaiter().GetResult());
            return @this;
        }

        public static IEndpointFactory<IDtrManagerClient> GetDtrManagerClientFactory(this IServiceProvider @this) => @this.GetRequiredService<IEndpointFactory<IDtrManagerClient>>();
        public static IDtrManagerClient GetDtrManagerClient(this IServiceProvider @this) => @this.GetRequiredService<IDtrManagerClient>();

        public static IDtrPREH08ClientFactory GetDtrPREH08ClientFactory(this IServiceProvider @this) => @this.GetRequiredService<IDtrPREH08ClientFactory>();
        public static IDtrPRP18ClientFactory GetDtrPRP18ClientFactory(this IServiceProvider @this) => @this.GetRequiredService<IDtrPRP18ClientFactory>();
        public static IDtrPRX18ClientFactory GetDtrPRX18ClientFactory(this IServiceProvider @this) => @this.GetRequiredService<IDtrPRX18ClientFactory>();
    }
}
