/*
 * Holds named services in two concurrent maps: ready instances, and factories tagged singleton or
 * transient. Lookup checks factories first; a singleton factory's result is cached in the instance
 * map on first use, while a transient factory runs on each call. Enumeration, Keys, Values and
 * Count read only the instance map, so a transient entry or a singleton not yet requested is
 * missing from them even though ContainsKey reports it. Disposal clears the factories and disposes
 * the cached instances that implement IDisposable.
 */
namespace Microsoft.Extensions.DependencyInjection
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    internal class ServiceFactoryByName<TService> : Disposable, IServiceFactoryByName<TService>, IServiceCollectionByName<TService>
        where TService : class
    {
        private readonly ConcurrentDictionary<string, TService> _instances = new ConcurrentDictionary<string, TService>();

        private readonly ConcurrentDictionary<string, (Func<TService> value, FactoryPolicy policy)> _factories = new ConcurrentDictionary<string, (Func<TService> value, FactoryPolicy policy)>();

        public ServiceFactoryByName()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _factories.Clear();
                // ToList takes a snapshot so disposal runs over a fixed list before the map is
                // cleared.
                _instances.Select(x => x.Value).OfType<IDisposable>().ToList().ForEach(disposable => disposable.Dispose());
                _instances.Clear();
            }
        }

        public bool ContainsKey(string key) => _instances.ContainsKey(key) || _factories.ContainsKey(key);

        public TService this[string key] => Get(key);

        public TService Get(string name)
        {
            if (TryGetValue(name, out TService value))
            {
                return value;
            }
            // An unknown name raises ArgumentException instead of returning null.
            throw new ArgumentException($"Service name '{name}' is not registered");
        }

        public IEnumerator<KeyValuePair<string, TService>> GetEnumerator() => _instances.GetEnumerator();

        /// <summary>
        /// TryAdd returns false when the name is already in the instance map; a factory under the
        /// same name lives in the other map and takes precedence in TryGetValue.
        /// </summary>
        public bool TryAddSingleton(string name, TService instance) => _instances.TryAdd(name, instance);

        public bool TryAddSingleton(string name, Func<TService> factory) => _factories.TryAdd(name, (value: factory, policy: FactoryPolicy.Singleton));

        public bool TryAddTranient(string name, Func<TService> factory) => _factories.TryAdd(name, (value: factory, policy: FactoryPolicy.Transient));

        public IEnumerable<string> Keys => _instances.Keys;

        public IEnumerable<TService> Values => _instances.Values;

        public bool TryGetValue(string key, out TService value)
        {
            if (_factories.TryGetValue(key, out var factory))
            {
                value =
                    (factory.policy == FactoryPolicy.Singleton)
                    ? _instances.GetOrAdd(key, (string _) => factory.value())
                    : factory.value()
                ;
                return true;
            }
            return _instances.TryGetValue(key, out value);
        }

        /// <summary>
        /// The maps are tried in order and the second only if the first removes nothing, so when
        /// only a factory is removed value is left null.
        /// </summary>
        public bool TryRemove(string name, out TService value) => _instances.TryRemove(name, out value) || _factories.TryRemove(name, out var _);

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public int Count => _instances.Count;

        private enum FactoryPolicy { Singleton, Transient }
    }
}
