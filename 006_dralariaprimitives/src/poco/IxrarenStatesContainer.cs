/*
 * Stores states under random Guid keys, so several entries may share one state name. Equality
 * compares only the count and names against IxrarenStates instances or plain collections. Update
 * never adds a new state. It only swaps an existing entry whose name and Uid match but whose
 * IsActive differs, and reports whether that happened.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace dralaria.primitives.poco
{
    /// <summary>
    /// Unlike IxrarenStates, each entry gets its own random key, so several states may share one State
    /// name.
    /// </summary>
    class IxrarenStatesContainer : IStates, IEquatable<IxrarenStates>, IEquatable<IReadOnlyCollection<IState>>
    {
        private ConcurrentDictionary<Guid, IState> _states;
        public IReadOnlyCollection<IState> StatesCollection => _states.Values.ToList();
        public Guid ModelUID { get; } = Guid.NewGuid();

        public IxrarenStatesContainer(IReadOnlyCollection<IState> states)
        {
            // Every input state gets its own new key, so duplicate names never collide here.
            this._states = new ConcurrentDictionary<Guid, IState>(states.Select(x => KeyValuePair.Create<Guid, IState>(Guid.NewGuid(), x)));
        }
        public IxrarenStatesContainer()
        {
            this._states = new ConcurrentDictionary<Guid, IState>();
        }
        public bool Equals(IReadOnlyCollection<IState> other)
        {
            //base check on null of arguments

            if (other is null)
            {
                return false;
            }

            // Check count
            if (other.Count != this.StatesCollection.Count)
            {
                return false;
            }

            // Check on same elements
            foreach (var item in other)
            {
                if (!checkOnState(item.State))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// This overload takes an IxrarenStates, not another container.
        /// </summary>
        public bool Equals(IxrarenStates? other)
        {
            // Base check on null
            if (other is null)
            {
                return false;
            }
            // Check count
            if (other.StatesCollection.Count != this.StatesCollection.Count)
            {
                return false;
            }
            // Check on same states
            foreach (var item in other.StatesCollection)
            {
                if (!checkOnState(item.State))
                {
                    return false;
                }

            }
            // all checks is pass -> is equals
            return true;
        }
        /// <summary>
        /// Matches by name alone, so any entry carrying that name satisfies the check.
        /// </summary>
        private bool checkOnState(string state)
        {
            foreach (var item in this.StatesCollection)
            {
                if (item.State == state)
                {
                    return true;
                }
            }
            return false;
        }

        public bool Update(IState state)
        {
            // A match needs the same State and Uid and a differing IsActive. When nothing matches,
            // FirstOrDefault returns a default pair whose Key is Guid.Empty, which the next check
            // reads as no match.
            var match = _states.FirstOrDefault(x => x.Value.State == state.State && x.Value.Uid == state.Uid && state.IsActive != x.Value.IsActive);

            if(match.Key != Guid.Empty)
            {
                // The old entry is removed and the new state goes in under a fresh key, so the
                // count stays the same but the entry's key changes.
                _states.Remove(match.Key, out _);

                _states[Guid.NewGuid()] = state;
                return true;
            }

            // With {A, uid1, active}, Update(A, uid1, inactive) returns true. Update(A, uid2,
            // inactive) finds no match and returns false without adding anything.
            return false;
        }
    }
}
