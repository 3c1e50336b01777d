/*
 * Wraps endpoint creation in an AsyncLazy whose delegate resolves the registered endpoint factory
 * and calls Create with node, name and details; the delegate throws if no factory is registered.
 */
using Microsoft.Extensions.DependencyInjection;
using System;

namespace Brivimex.Service
{
    public static partial class Xtensions
    {
        public static AsyncLazy<TEndpoint> CreateEndpointLazy<TEndpoint>(this IServiceProvider @this, string node, string name = default, string details = default)
            => new AsyncLazy<TEndpoint>(async () => await @this.GetRequiredService<IEndpointFactory<TEndpoint>>().Create(node, name, details));
    }
}
