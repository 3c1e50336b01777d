/*
 * A read-only dictionary of metadata items of one kind, keyed by item Name, whose members all
 * delegate to an inner Dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.API.Metadata.Internal
{
    internal class MetadataItems : IApiMetadataItems
    {
        private readonly Dictionary<string, ApiMetadataItem> _items;

        public MetadataItems(ApiMetadataType type, IEnumerable<ApiMetadataItem> items)
        {
            MetadataType = type;
            // ToDictionary throws on a null or duplicate Name, so two fields with the same string
            // value cannot share one collection.
            _items = items.ToDictionary(x => x.Name);
        }

        public ApiMetadataType MetadataType { get; }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown name; TryGetValue is the non-throwing lookup.
        /// </summary>
        public ApiMetadataItem this[string name] => _items[name];

        public IEnumerable<string> Keys => _items.Keys;

        public IEnumerable<ApiMetadataItem> Values => _items.Values;

        public int Count => _items.Count;

        public bool ContainsKey(string key) => _items.ContainsKey(key);

        public bool TryGetValue(string key, out ApiMetadataItem value) => _items.TryGetValue(key, out value);

        public IEnumerator<KeyValuePair<string, ApiMetadataItem>> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
