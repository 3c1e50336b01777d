/*
 * Exposes a read-only, name-keyed view of the API items declared as public static fields of one
 * type. The dictionary is built lazily on the first access to any member, by applying
 * ApiMetadataItem.Create to each field. Every lookup, count and enumeration then reads that same
 * cached dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Brivimex.API.Metadata.Internal
{
    internal class ReflectedMetadataItems : IApiMetadataItems
    {
        public ReflectedMetadataItems(string schema, ApiMetadataType metadataType, Type apiItemsDeclaringType)
        {
            Schema = schema;
            MetadataType = metadataType;

            // With PublicationOnly, callers racing on the first access may each run the
            // reflection, but only one result is published. A throwing factory is retried on the
            // next access instead of having its exception cached.
            _items = new Lazy<Dictionary<string, ApiMetadataItem>>(() =>
            {
                var itemList = InitializeByReflection(Schema, MetadataType, apiItemsDeclaringType);

                // Items sharing a Name are reduced to one before ToDictionary, which would
                // otherwise throw on the duplicate key.
                var items = itemList
                    .DistinctBy((lhs, rhs) => lhs.Name == rhs.Name)
                    .ToDictionary(item => item.Name);

                return items;
            }, LazyThreadSafetyMode.PublicationOnly);
        }

        /// <summary>
        /// This holds the Schema-scoped items keyed by name, created on first use.
        /// </summary>
        private readonly Lazy<Dictionary<string, ApiMetadataItem>> _items;

        /// <inheritdoc />
        public string Schema { get; }

        /// <inheritdoc />
        public ApiMetadataType MetadataType { get; }

        /// <inheritdoc />
        public bool ContainsKey(string key) { return _items.Value.ContainsKey(key); }

        /// <inheritdoc />
        public bool TryGetValue(string key, out ApiMetadataItem value) { return _items.Value.TryGetValue(key, out value); }

        /// <inheritdoc />
        public IEnumerator<KeyValuePair<string, ApiMetadataItem>> GetEnumerator() { return _items.Value.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <inheritdoc />
        public ApiMetadataItem this[string name] => _items.Value[name];

        /// <inheritdoc />
        public IEnumerable<string> Keys => _items.Value.Keys;

        /// <inheritdoc />
        public IEnumerable<ApiMetadataItem> Values => _items.Value.Values;

        /// <inheritdoc />
        public int Count => _items.Value.Count;

        private static List<ApiMetadataItem> InitializeByReflection(string schema, ApiMetadataType metadataType, Type type)
        {
            // FlattenHierarchy also picks up public static fields declared on base types, so
            // inherited items are listed too.
            var itemList = type.GetFields(BindingFlags.FlattenHierarchy | BindingFlags.Public | BindingFlags.Static)
                .Select(fieldInfo => ApiMetadataItem.Create(schema, metadataType, fieldInfo))
                .ToList();
            return itemList;
        }
    }
}
