/*
 * Tracks a device's one main state and a set of extra states, and raises OnChangeStates only when
 * a call really changes them. Each mutator is synchronized on the instance and snapshots the old
 * states before changing anything. That snapshot is passed on in a StateArgs. GetStates lists the
 * main state first and the extra states after it. GetHighestPriorityStates picks the top-ranked
 * entries of such a list from a priority table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace RunModule
{
    internal class DeviceState
    {
        internal string PrimaryState { get; private set; }
        private HashSet<string> _multipleStates;

        internal DeviceState()
        {
            _multipleStates = new HashSet<string>();
        }

        internal DeviceState(string connectionState)
        {
            PrimaryState = connectionState;
            _multipleStates = new HashSet<string>();
        }


        /// <summary>
        /// Synchronized locks the instance, so OnChangeStates handlers run while the lock is held.
        /// The snapshot is taken before Add so the event carries the set as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal void AddState(string state)
        {
            var oldStates = _multipleStates.ToArray();

            var changed = _multipleStates.Add(state);
            if (changed)
                onChange(false, PrimaryState, oldStates);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal void ChangeStates(HashSet<string> states)
        {
            var oldStates = _multipleStates.ToArray();

            // The given set is stored as is, not copied, so later edits to it by the caller change
            // the states without an event. A set with equal content raises nothing.
            var notEqual = !_multipleStates.SetEquals(states);
            if (notEqual)
            {
                _multipleStates = states;

                onChange(false, PrimaryState, oldStates);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal void RemoveState(params string[] states)
        {
            var oldStates = _multipleStates.ToArray();

            // Every listed state that is present is removed and missing ones are ignored. If none
            // was present, no event is raised.
            var changed = _multipleStates.RemoveWhere(s => states.Contains(s)) > 0;
            if (changed)
                onChange(false, PrimaryState, oldStates);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal void SetMainState(string state)
        {
            var oldState = PrimaryState;

            if (PrimaryState == state)
                return;

            PrimaryState = state;
            // The old main state is reported with an empty array, so handlers of a main-state
            // change get no snapshot of the extra states.
            onChange(true, oldState, new string[0]);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal string[] GetStates()
        {
            return string.IsNullOrEmpty(PrimaryState)
                ? _multipleStates.ToArray()
                : new[] { PrimaryState }.Concat(_multipleStates).ToArray();
        }

        internal EventHandler<StateArgs> OnChangeStates;

        private void onChange(bool isMainStateChanged, string oldMainState, string[] oldStates)
        {
            OnChangeStates?.Invoke(this, new StateArgs(isMainStateChanged, oldMainState, oldStates));
        }

        /// <summary>
        /// Keeps only states found in the table, groups them by priority and returns the highest
        /// group in input order. For example, table {A:1, B:3, C:3} with states [A, B, C, D] gives
        /// [B, C]. No match gives an empty list.
        /// </summary>
        internal static List<string> GetHighestPriorityStates(IReadOnlyDictionary<string, int> sync, string[] states)
        {
            var priority = states
                .Where(sync.ContainsKey)
                .Select(s => new { Priority = sync[s], State = s })
                .GroupBy(s => s.Priority)
                .OrderByDescending(g => g.Key)
                .Select(g => g.Select(e => e.State).ToList())
                .FirstOrDefault();

            return priority ?? new List<string>();
        }
    }

    internal sealed class StateArgs : EventArgs
    {
        internal bool IsMainStateChanged { get; private set; }
        /// <summary>
        /// When IsMainStateChanged is false, this holds the current, unchanged main state.
        /// </summary>
        internal string OldMainState { get; private set; }
        internal string[] OldMultipleState { get; private set; }

        internal StateArgs(bool isMainStateChanged, string oldMainState, string[] oldMultipleState)
        {
            IsMainStateChanged = isMainStateChanged;
            OldMainState = oldMainState;
            OldMultipleState = oldMultipleState;
        }
    }

}
