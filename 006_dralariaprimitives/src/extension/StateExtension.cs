/*
 * Builds IxrarenState values from a unit and switches states off inside an IStates collection. The
 * CreateState overloads copy the unit's Uid, InternalType and Name into a new state with a fresh
 * ModelUID. Concat wraps states in an IxrarenStatesContainer. DisableStates finds states by their
 * State string and, for each one that is active, passes an inactive copy made by CopyState to
 * IStates.Update. The Handle methods collect the names of every state at one AlarmLevel and
 * disable them in a single pass, returning whether any state changed.
 */
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dralaria.primitives.@extension
{
    public static class StateExtension
    {
        /// <summary>
        /// Uses an empty description and the local DateTime.Now as the time; Level is not assigned,
        /// so it keeps whatever IxrarenState gives it by default.
        /// </summary>
        public static IState CreateState(this IUnit unit, string state, string friendlyName, bool isActive)
        {
            return new IxrarenState()
            {
                Uid = unit.Uid,
                InternalType = unit.InternalType,
                State = state,
                FriendlyName = friendlyName,
                IsActive = isActive,
                UnitName = unit.Name,
                Description = "",
                WasOccurred = DateTime.Now,
                ModelUID = Guid.NewGuid()
            };
        }
        /// <summary>
        /// Same as the basic overload, but also sets Level.
        /// </summary>
        public static IState CreateState(this IUnit unit, string state, string friendlyName, bool isActive, AlarmLevel level)
        {
            return new IxrarenState()
            {
                Uid = unit.Uid,
                InternalType = unit.InternalType,
                State = state,
                FriendlyName = friendlyName,
                IsActive = isActive,
                UnitName = unit.Name,
                Description = "",
                WasOccurred = DateTime.Now,
                ModelUID = Guid.NewGuid(),
                Level = level
            };
        }
        /// <summary>
        /// Takes the description from the caller; the time is still DateTime.Now and Level is not
        /// assigned.
        /// </summary>
        public static IState CreateState(this IUnit unit, string state, string friendlyName, bool isActive, string desc)
        {
            return new IxrarenState()
            {
                Uid = unit.Uid,
                InternalType = unit.InternalType,
                State = state,
                FriendlyName = friendlyName,
                IsActive = isActive,
                UnitName = unit.Name,
                Description = desc,
                WasOccurred = DateTime.Now,
                ModelUID = Guid.NewGuid()
            };
        }
        /// <summary>
        /// Takes the description and Level from the caller; the time is DateTime.Now.
        /// </summary>
        public static IState CreateState(this IUnit unit, string state, string friendlyName, bool isActive, string desc, AlarmLevel level)
        {
            return new IxrarenState()
            {
                Uid = unit.Uid,
                InternalType = unit.InternalType,
                State = state,
                FriendlyName = friendlyName,
                IsActive = isActive,
                UnitName = unit.Name,
                Description = desc,
                WasOccurred = DateTime.Now,
                ModelUID = Guid.NewGuid(),
                Level = level
            };
        }
        /// <summary>
        /// The caller's wasOccurred replaces DateTime.Now; Level is not assigned.
        /// </summary>
        public static IState CreateState(this IUnit unit, string state, string friendlyName, bool isActive, string desc, DateTime wasOccurred)
        {
            return new IxrarenState()
            {
                Uid = unit.Uid,
                InternalType = unit.InternalType,
                State = state,
                FriendlyName = friendlyName,
                IsActive = isActive,
                UnitName = unit.Name,
                Description = desc,
                WasOccurred = wasOccurred,
                ModelUID = Guid.NewGuid()
            };
        }
        /// <summary>
        /// The only overload where the caller supplies description, time and Level.
        /// </summary>
        public static IState CreateState(this IUnit unit, string state, string friendlyName, bool isActive, string desc, DateTime wasOccurred, AlarmLevel level)
        {
            return new IxrarenState()
            {
                Uid = unit.Uid,
                InternalType = unit.InternalType,
                State = state,
                FriendlyName = friendlyName,
                IsActive = isActive,
                UnitName = unit.Name,
                Description = desc,
                WasOccurred = wasOccurred,
                ModelUID = Guid.NewGuid(),
                Level = level
            };
        }

        /// <summary>
        /// The receiver is appended after the params, so a.Concat(b, c) builds the list b, c, a for
        /// the container.
        /// </summary>
        public static IStates Concat(this IState state, params IState[] states)
        {
            return new IxrarenStatesContainer(states.Append(state).ToList());
        }

        /// <summary>
        /// Here too the params come first: for a sequence [a, b] and params c, the list is c, a, b.
        /// </summary>
        public static IStates Concat(this IEnumerable<IState> state, params IState[] states)
        {
            return new IxrarenStatesContainer(states.Concat(state).ToList());
        }

        /// <summary>
        /// Returns true only if at least one named state was active and was replaced through
        /// Update. Names that match nothing, or match a state that is already inactive, are skipped
        /// without error.
        /// </summary>
        public static bool DisableStates(this IStates state, params string[] states)
        {
            bool res = false;
            foreach (var s in states)
            {
                // Only the first state whose State equals the name is examined, so later entries
                // with the same name are left as they are.
                var internalState = state.StatesCollection.FirstOrDefault(x => x.State == s);

                if (internalState != null)
                {
                    if (internalState.IsActive)
                    {
                        res = true;
                        // The state is not changed in place. A copy with IsActive false and a new
                        // ModelUID goes to Update.
                        IState disabledState = internalState.CopyState(false);
                        state.Update(disabledState);
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Same logic as the params overload, for any sequence of names. The Handle methods pass a
        /// string[], which binds to the params overload and not to this one.
        /// </summary>
        public static bool DisableStates(this IStates state, IEnumerable<string> states)
        {
            bool res = false;
            foreach (var s in states)
            {
                var internalState = state.StatesCollection.FirstOrDefault(x => x.State == s);
                if (internalState != null)
                {
                    if (internalState.IsActive)
                    {
                        res = true;
                        IState disabledState = internalState.CopyState(false);
                        state.Update(disabledState);
                    }
                }
            }
            return res;
        }
        public static bool HandleAlarms(this IStates state)
        {
            // ToArray takes the names before any Update runs, so StatesCollection is not being
            // enumerated while it changes. Example: alarm states A (active) and B (inactive) give
            // true and disable only A. With no alarm states the array is empty and the result is
            // false.
            string[] alarms = state.StatesCollection.Where(x => x.Level == AlarmLevel.Alarm).Select(x => x.State).ToArray();
            return state.DisableStates(alarms);
        }
        public static bool HandleWarnings(this IStates state)
        {
            // Same pattern as HandleAlarms, for AlarmLevel.Warning.
            var warnings = state.StatesCollection.Where(x => x.Level == AlarmLevel.Warning).Select(x => x.State).ToArray();
            return state.DisableStates(warnings);
        }
        public static bool HandleFailures(this IStates state)
        {
            // Same pattern as HandleAlarms, for AlarmLevel.Failure.
            var failures = state.StatesCollection.Where(x => x.Level == AlarmLevel.Failure).Select(x => x.State).ToArray();
            return state.DisableStates(failures);
        }
        /// <summary>
        /// Copies the listed fields, including Level and the original WasOccurred. IsActive comes
        /// from activeStatus and ModelUID is always new, so a copy never shares the source's
        /// ModelUID.
        /// </summary>
        public static IState CopyState(this IState internalState, bool activeStatus)
        {
            return new IxrarenState()
            {
                Description = internalState.Description,
                Uid = internalState.Uid,
                InternalType = internalState.InternalType,
                FriendlyName = internalState.FriendlyName,
                IsActive = activeStatus,
                UnitName = internalState.UnitName,
                Level = internalState.Level,
                ModelUID = Guid.NewGuid(),
                State = internalState.State,
                WasOccurred = internalState.WasOccurred
            };
        }
    }
}
