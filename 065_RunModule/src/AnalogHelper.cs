/*
 * Keeps a thread-safe map from each RubiconTCOBase to a byte value and hands the entries out one
 * at a time through a single shared enumerator. Add and Remove change the map, and each successful
 * insert or removal replaces the enumerator under _enumLocker, so the next pass starts from the
 * first entry. TryGetNext steps through that enumerator and, at the end of a pass, returns false
 * once and starts a new pass.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace RunModule
{
    class AnalogHelper
    {
        ConcurrentDictionary<RubiconTCOBase, byte> _sync;

        object _enumLocker;
        /// <summary>
        /// Shared cursor for TryGetNext; it is read and replaced only while holding _enumLocker.
        /// </summary>
        IEnumerator<KeyValuePair<RubiconTCOBase, byte>> _enumerator;

        internal AnalogHelper()
        {
            _enumLocker = new object();
            _sync = new ConcurrentDictionary<RubiconTCOBase, byte>();
            _enumerator = _sync.GetEnumerator();
        }

        internal void Add(RubiconTCOBase tco, byte variable)
        {
            if (tco == null)
            {
                return;
            }

            byte prevVar;
            // For a key already present, only its value changes and the enumerator is kept, so a
            // pass that is in progress is not restarted.
            if (_sync.TryGetValue(tco, out prevVar))
            {
                if (variable != prevVar)
                {
                    _sync[tco] = variable;
                }

                return;
            }

            if(_sync.TryAdd(tco, variable))
            {
                lock (_enumLocker)
                {
                    _enumerator = _sync.GetEnumerator();
                }
            }
        }

        internal void Remove(RubiconTCOBase tco)
        {
            if (tco == null)
            {
                return;
            }

            byte variable;
            if (_sync.TryRemove(tco, out variable))
            {
                lock (_enumLocker)
                {
                    _enumerator = _sync.GetEnumerator();
                }
            }
        }

        internal bool TryGetNext(out RubiconTCOBase tco, out byte variable)
        {
            lock (_enumLocker)
            {
                // At the end of a pass this returns false once with null and 0 and builds a fresh
                // enumerator, so the next call begins again at the first entry. With an empty map,
                // every call returns false.
                if (!_enumerator.MoveNext())
                {
                    tco = null;
                    variable = 0;
                    _enumerator = _sync.GetEnumerator();
                    return false;
                }

                tco = _enumerator.Current.Key;
                variable = _enumerator.Current.Value;
                return true;
            }
        }
    }
}
