/*
 * Tracks one zone's state names from its mode and processing state, the link state, and whether
 * its area is armed. AreaItem drives it through UpdateLinkState and OnArmDisarm, while UpdateState
 * takes the zone's own readings. Each method returns true only when the state list was rewritten.
 */
using dralaria.driver.vanderbilt.module.impl.Message;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using System.Collections.Generic;

namespace dralaria.driver.vanderbilt.module.impl.items
{
    public class ZoneItem : VanderbiltBaseItem
    {
        private int? _mode;
        private int? _procState;
        private bool? _armed;
        private readonly List<string> _actualStates = [];
        private LinkState _linkState;

        public ZoneItem(string uid, ISettings settings, string name)
            : base(uid, "VANDERBILT_ZONE", UnitType.Zone, settings, name)
        {
            // Reads the zone number from settings, passing -1 as the fallback.
            _vanderbiltId = settings.Get<int>("_zone_id", -1);
        }

        public int? Mode { get { return _mode; } }

        /// <summary>
        /// Leaving LINK_SET replaces the states with the link state's name and clears the mode, so
        /// the next UpdateState always rewrites the list. Returning to LINK_SET changes nothing
        /// visible and returns false.
        /// </summary>
        internal bool UpdateLinkState(LinkState newState)
        {
            var result = false;
            if (newState != _linkState)
            {
                if (newState != LinkState.LINK_SET)
                {
                    _actualStates.Clear();
                    _actualStates.Add(newState.ToString());
                    _mode = null;
                    result = true;
                }
            }
            _linkState = newState;
            return result;
        }

        /// <summary>
        /// Recomputes only when the armed flag changes and both readings are already known. force
        /// makes UpdateState rewrite the list even though the mode and processing state are
        /// unchanged.
        /// </summary>
        internal bool OnArmDisarm(bool armed)
        {
            if (!_armed.HasValue || _armed.Value != armed)
            {
                _armed = armed;
                if (_mode.HasValue && _procState.HasValue)
                {
                    return UpdateState(_mode.Value, _procState.Value, true);
                }
            }

            return false;
        }

        private readonly Dictionary<int, string> _stateToString = new()
        {
            {0, "OK" },
            {1, "INHIBIT" },
            {2, "ISOLATE" },
            {3, "SOAK" },
            {4, "TAMPER" },
            {5, "ALARM" },
            {6, "OK_2" },
            {7, "TROUBLE" },
            {8, "MASKED" },
            {9, "POST_ALARM" }
        };

        /// <summary>
        /// Processing state 1 adds ACTUATED, and mode 0 with processing state 1 stops there.
        /// Otherwise, mode 0 on an armed zone gives ARM instead of OK, and other modes map through
        /// _stateToString. For example, mode 5 with processing state 1 gives ACTUATED, ALARM. An
        /// unknown mode with a processing state other than 1 yields nothing, and then neither the
        /// list nor the stored readings change.
        /// </summary>
        internal bool UpdateState(int mode, int procState, bool force = false)
        {
            if (!_mode.HasValue || _mode.Value != mode || !_procState.HasValue || _procState.Value != procState || force)
            {
                var tmpStates = new List<string>();
                if (procState == 1)
                {
                    tmpStates.Add("ACTUATED");
                }
                if (procState != 1 || mode != 0)
                {
                    if (_armed.HasValue && _armed.Value && mode == 0)
                    {
                        tmpStates.Add("ARM");
                    }
                    else if (_stateToString.TryGetValue(mode, out var state))
                    {
                        tmpStates.Add(state);
                    }
                }
                if (tmpStates.Count == 0)
                {
                    return false;
                }
                _actualStates.Clear();
                _actualStates.AddRange(tmpStates);
                _mode = mode;
                _procState = procState;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the live list, which updates clear and refill in place.
        /// </summary>
        internal List<string> GetActualStates()
        {
            return _actualStates;
        }
    }
}
