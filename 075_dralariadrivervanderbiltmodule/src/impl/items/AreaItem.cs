/*
 * Tracks one alarm area's state as a list of state names built from three inputs: the panel link
 * state, the area mode with its not-ready count, and a set of child state codes. Each update
 * method returns whether the area's states changed. Link and mode updates are also pushed down to
 * every ZoneItem child, so they also return the zones that changed. refreshActualState rebuilds
 * the list from scratch after any change.
 */
using dralaria.driver.vanderbilt.module.impl.Message;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using System.Collections.Generic;
using System.Linq;

namespace dralaria.driver.vanderbilt.module.impl.items
{
    public class AreaItem : VanderbiltBaseItem
    {
        private LinkState _linkState;
        private int? _mode;
        private int? _notReadySet;

        private readonly Dictionary<int, string> STATE_TO_STRING = new()
        {
            { 0, "UNSET" },
            { 1, "PARTSET_A_MODE" },
            { 2, "PARTSET_B_MODE" },
            { 3, "FULL_SET" }
        };

        public AreaItem(string uid, ISettings settings, string name)
            : base(uid, "VANDERBILT_AREA", UnitType.Area, settings, name)
        {
            // Reads the area number from settings, passing -1 as the fallback.
            _vanderbiltId = settings.Get<int>("_area_id", -1);
        }

        /// <summary>
        /// Leaving LINK_SET for any other state drops the mode, the not-ready count and the child
        /// codes, so the rebuilt list is UNKNOWN. Returning to LINK_SET only records the state and
        /// reports no change, and the area stays UNKNOWN until UpdateState supplies a mode. Zones
        /// are updated on every call, even when the area's link state is unchanged.
        /// </summary>
        internal (bool,List<ZoneItem>) UpdateLinkState(LinkState newState)
        {
            var res = false;
            var zonesChanged = new List<ZoneItem>();
            if (newState != _linkState)
            {
                if (newState != LinkState.LINK_SET)
                {
                    _mode = null;
                    _notReadySet = null;
                    _childStates.Clear();
                    _linkState = newState;
                    refreshActualState();
                    res = true;
                }
                _linkState = newState;
            }

            foreach (var zone in GetChildren().OfType<ZoneItem>())
            {
                if (zone.UpdateLinkState(newState))
                {
                    zonesChanged.Add(zone);
                }
            }
            return (res, zonesChanged);
        }

        /// <summary>
        /// Returns the live list, which later refreshes clear and refill in place.
        /// </summary>
        internal List<string> GetActualStates()
        {
            return _actualState;
        }

        internal (bool,List<ZoneItem>) UpdateState(int mode, int? notReadySet)
        {
            var res = false;
            var zonesChanged = new List<ZoneItem>();
            // The first update always counts as a change because _mode starts out null.
            if (!_mode.HasValue || _mode.Value != mode || _notReadySet != notReadySet)
            {
                _mode = mode;
                _notReadySet = notReadySet;
                refreshActualState();
                res = true;
            }

            if (_mode.HasValue)
            {
                // Only mode 3 passes true as the zones' armed flag; every other mode passes false.
                var maskZones = _mode.Value == 3;
                foreach (var zone in GetChildren().OfType<ZoneItem>())
                {
                    if (zone.OnArmDisarm(maskZones))
                    {
                        zonesChanged.Add(zone);
                    }
                }
            }
            return (res, zonesChanged);
        }

        private readonly Dictionary<int, string> CHILD_STATES = new()
        {
            { 1, "ZONE_INHIBITED" },
            { 2, "ZONE_ISOLATED" },
            { 3, "ZONE_SOAK" },
            { 4, "ZONE_TAMPER" },
            { 5, "ZONE_ALARM" },
            { 6, "ZONE_FREQUENT" },
            { 7, "ZONE_TROUBLE" },
            { 8, "ZONE_MASKED" },
            { 9, "ZONE_POST_ALARM" },
            { 10, "ZONE_LOCAL_ALARM" }
        };
        private HashSet<int> _childStates = [];
        private readonly List<string> _actualState = [];

        /// <summary>
        /// Stores the given set itself rather than a copy.
        /// </summary>
        internal bool UpdateChildState(HashSet<int> childStates)
        {
            if (_childStates.SequenceEqual(childStates))
            {
                return false;
            }

            _childStates = childStates;
            refreshActualState();
            return true;
        }

        internal bool ResetChildState()
        {
            if (_childStates.Count == 0)
            {
                return false;
            }

            _childStates.Clear();
            refreshActualState();
            return true;
        }

        /// <summary>
        /// Mode 0 with a not-ready count above 0 gives NOT_READY_SET instead of UNSET. Otherwise a
        /// known mode from 0 to 3 maps through STATE_TO_STRING, and any other mode adds nothing.
        /// Known child codes follow in set enumeration order, unknown codes are ignored, and an
        /// empty result becomes UNKNOWN. For example, mode 0 with count 2 and codes {5, 99} gives
        /// NOT_READY_SET, ZONE_ALARM.
        /// </summary>
        private void refreshActualState()
        {
            _actualState.Clear();
            if (_mode.HasValue && _mode.Value == 0 && _notReadySet.HasValue && _notReadySet.Value > 0)
            {
                _actualState.Add("NOT_READY_SET");
            }
            else if (_mode.HasValue && STATE_TO_STRING.TryGetValue(_mode.Value, out string state))
            {
                _actualState.Add(state);
            }

            foreach (var childstate in _childStates)
            {
                if (CHILD_STATES.ContainsKey(childstate))
                {
                    _actualState.Add(CHILD_STATES[childstate]);
                }
            }
            if (_actualState.Count == 0)
            {
                _actualState.Add("UNKNOWN");
            }
        }
    }
}
