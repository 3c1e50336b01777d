/*
 * Hands out one WellKnownEntriesCache per culture, created on first request and reused afterwards,
 * all sharing the same informer client.
 */
using Microsoft.Extensions.Logging;
using Brivimex;
using Brivimex.Service.Informer.WellKnown;
using System; using System.Collections; using System.Collections.Concurrent; using System.Collections.Generic; using System.Globalization; using System.Linq; using System.Text; using System.Threading.Tasks;

namespace Brivimex.Service.Informer.Client.WellKnown
{
    internal class WellKnownEntriesList : IWellKnownEntriesList
    {
        /// <summary>
        /// Used by DefaultCulture; "en" is a neutral culture, so it and "en-US" get separate
        /// caches.
        /// </summary>
        private static readonly CultureInfo _defaultCulture = new("en");


        private readonly IInformerClient _client;
        private readonly ILoggerFactory _loggerFactory;
        private readonly ConcurrentDictionary<CultureInfo, IWellKnownEntriesCache> _caches = new();


        public WellKnownEntriesList(IInformerClient client, ILoggerFactory loggerFactory)
        {
            _client = client;
            _loggerFactory = loggerFactory;
        }


        public IWellKnownEntriesCache DefaultCulture => this[_defaultCulture];

        /// <summary>
        /// Under concurrent first access GetOrAdd may run the factory more than once, but only one
        /// cache is stored and returned for a culture.
        /// </summary>
        public IWellKnownEntriesCache this[CultureInfo culture] => _caches.GetOrAdd(culture, (cultureInfo) => new WellKnownEntriesCache(_client, cultureInfo, _loggerFactory?.CreateLogger<WellKnownEntriesCache>()));
    }
}
