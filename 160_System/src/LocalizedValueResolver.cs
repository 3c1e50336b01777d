/*
 * Wraps a function that computes a value per culture, using the current UI culture when none is
 * given; with cacheValues set, later calls return the first value stored for that culture from a
 * concurrent dictionary.
 */
using System.Globalization;
using System.Collections.Concurrent;

namespace System
{
    public class LocalizedValueResolver<T> : ILocalizedValue<T>
    {
        private readonly Func<CultureInfo, T> _resolver;
        private readonly ConcurrentDictionary<CultureInfo, T> _cache;
        public LocalizedValueResolver(Func<CultureInfo, T> resolver, bool cacheValues = false)
        {
            _resolver = resolver;
            if (cacheValues) _cache = new ConcurrentDictionary<CultureInfo, T>();
        }

        public T GetValue(CultureInfo culture = null)
        {
            if (culture == null) culture = CultureInfo.CurrentUICulture;

            if (_cache.IsNotNull()) return _cache.GetOrAdd(culture, _resolver(culture));

            return _resolver(culture);
        }

    }
}
