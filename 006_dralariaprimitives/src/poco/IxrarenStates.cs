/*
 * Holds a unit's current states keyed by state name, so at most one state exists per name. Update
 * adds a new name or replaces a state whose IsActive flag changed, and reports whether anything
 * changed. Equality looks only at the count and the set of names.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace dralaria.primitives.poco
{
    class IxrarenStates : IStates, IEquatable<IxrarenStates>, IEquatable<IReadOnlyCollection<IState>>
    {
        private ConcurrentDictionary<string, IState> _states;
        /// <summary>
        /// Every read copies the values into a new list, so checkOnState and both Equals methods
        /// work on a snapshot.
        /// </summary>
        public IReadOnlyCollection<IState> StatesCollection => _states.Values.ToList();
        public Guid ModelUID { get; } = Guid.NewGuid();

        public IxrarenStates(IReadOnlyCollection<IState> states)
        {
            // The dictionary constructor throws ArgumentException if two input states share a
            // State name.
            this._states = new ConcurrentDictionary<string, IState>(states.Select(x => KeyValuePair.Create<string, IState>(x.State, x)));
        }
        public IxrarenStates()
        {
            this._states = new ConcurrentDictionary<string, IState>();
        }
        /// <summary>
        /// Only the count and the names are compared, so IsActive and the other fields are ignored.
        /// </summary>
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
                if(!checkOnState(item.State))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Like the collection overload, this compares names only, so two sets that differ in
        /// IsActive are equal.
        /// </summary>
        public bool Equals(IxrarenStates? other)
        {
            // Base check on null
            if(other is null)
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
        /// Linear scan over a fresh snapshot, so each Equals call costs count times count.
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

        /// <summary>
        /// With {A active}, Update(A inactive) replaces the entry and returns true. Repeating it
        /// returns false because the flag no longer differs. Update(B) adds B and returns true.
        /// </summary>
        public bool Update(IState state) 
        {
            if(_states.ContainsKey(state.State) && _states[state.State].IsActive != state.IsActive)
            {
                _states[state.State] = state;
                return true;
            }
            else if(!_states.ContainsKey(state.State))
            {
                _states[state.State] = state;
                return true;
            }

            return false;
        }
    }
}
