/*
 * Declares a name-keyed registry of services that also reads as a dictionary, with entries added
 * as instances, singleton factories or per-call factories.
 */
namespace Microsoft.Extensions.DependencyInjection
{
    using System;
    using System.Collections.Generic;

    public interface IServiceCollectionByName<TService> : IReadOnlyDictionary<string, TService>
    {
        bool TryAddSingleton(string name, TService instance);

        bool TryAddSingleton(string name, Func<TService> factory);

        bool TryAddTranient(string name, Func<TService> factory);

        bool TryRemove(string name, out TService value);
    }
}
