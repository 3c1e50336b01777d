/*
 * In-memory IRepository keyed by string id, backed either by a ConcurrentDictionary or by a
 * dictionary the caller passes in. A passed-in dictionary is used as is, so the caller and the
 * repository see the same entries. Add refuses an existing key, Update inserts or overwrites, Get
 * and the indexer return default(T) for unknown ids, and Remove ignores them.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using dralaria.boilerplate.common.exceptions;
using dralaria.boilerplate.common.interfaces;

namespace dralaria.boilerplate.common.repositories
{
    internal class MapRepository<T> : IRepository<T>
    {
        private readonly IDictionary<string, T> _map;

        public MapRepository()
        {
            _map = new ConcurrentDictionary<string, T>();
        }

        public MapRepository(IDictionary<string, T> map)
        {
            _map = map;
        }

        public T this[string id]
        {
            get { return Get(id); }
        }

        public void Add(string id, T item)
        {
            // Duplicates raise CommonException rather than overwriting; use Update to replace an
            // entry.
            if (_map.ContainsKey(id))
                throw new CommonException("Same key already existed Key: " + id);

            _map[id] = item;
        }

        public void Clear()
        {
            _map.Clear();
        }

        public void Dispose()
        {
        }

        public T Get(string id)
        {
            return !_map.ContainsKey(id) ? default(T) : _map[id];
        }

        public IEnumerable<T> GetAll()
        {
            return _map.Any() ? (IEnumerable<T>)_map.Values : Enumerable.Empty<T>();
        }

        public IEnumerable<T1> GetAll<T1>()
        {
            // Cast<T1> checks each value lazily, so a value that is not a T1 throws
            // InvalidCastException only when enumeration reaches it.
            return _map.Values.Cast<T1>();
        }

        public void Remove(string id)
        {
            if (!_map.ContainsKey(id))
                return;

            _map.Remove(id);
        }

        public void Update(string id, T elem)
        {
            _map[id] = elem;
        }
    }
}
