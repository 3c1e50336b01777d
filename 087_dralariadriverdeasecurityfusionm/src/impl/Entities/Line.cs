/*
 * Tracks one zone line as a set of LineStates built from three parts: the line status taken from
 * Status, a mode state derived from Mode, and an optional additional state from LineStatusLevel.
 * OnStateChanged recomputes each part and keeps a current/previous pair per part to detect
 * changes. Only when some part changed does it replace the published set and notify upward.
 * ResetAlarm holds the line part at Alarm once Alarm has been published.
 * GetCurrentStatesDictionary reports the published set, which starts as just Startup.
 */
using dralaria.driver.dea_security_fusion.module.impl.ExtensionMethods;
using dralaria.primitives.@extension;

namespace dralaria.driver.dea_security_fusion.module.impl.Entities
{
    public class Line : DeviceBase
    {
        /// <summary>
        /// Current/previous pairs, one per part of the state; all start at the enum's default
        /// value.
        /// </summary>
        private Enums.LineStates _currLineState;
        private Enums.LineStates _prevLineState;
        private Enums.LineStates _currModeState;
        private Enums.LineStates _prevModeState;
        private Enums.LineStates _currAdditionalLineState;
        private Enums.LineStates _prevAdditionalLineState;
        private HashSet<Enums.LineStates> _lineStatesSet = [];
        public bool ResetAlarm { get; set; }

        private Enums.TDeaMapZoneState _status;
        public Enums.TDeaMapZoneState Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    _status = value;
                    OnPropertyChanged(nameof(Status));
                }
            }
        }
        private Enums.TDeaMapZoneMode _mode;
        public Enums.TDeaMapZoneMode Mode
        {
            get { return _mode; }
            set
            {
                if (_mode != value)
                {
                    _mode = value;
                    OnPropertyChanged(nameof(Status));
                }
            }
        }
        private int _lineStatusLevel;
        public int LineStatusLevel
        {
            get { return _lineStatusLevel; }
            set
            {
                if (_lineStatusLevel != value)
                {
                    _lineStatusLevel = value;
                    OnPropertyChanged(nameof(LineStatusLevel));
                }
            }
        }
        private int _previousLineStatusLevel;

        public Line(DeviceBase parent) : base
        (
            parent: parent,
            name: "DEA_SECURITY_FUSION_LINE"
        )
        {
            _lineStatesSet.Add(Enums.LineStates.Startup);
            LineStatusLevel = 0;
            Mode = Enums.TDeaMapZoneMode.dzmInvalid;
        }

        protected override void OnStateChanged()
        {
            HashSet<Enums.LineStates> cStates = [];
            var hasChangedState = false;
            if (!IsConnected)
            {
                _currLineState = Enums.LineStates.LinkLost;
            }
            else
            {
                // Status is reinterpreted by numeric value, so a zone state carries over only if
                // LineStates defines the same number; any other value becomes Invalid.
                _currLineState = Enum.IsDefined(typeof(Enums.LineStates), ((int)Status)) ? (Enums.LineStates)((int)Status) : Enums.LineStates.Invalid;
            }
            var outCLineState = _currLineState;
            if (_currLineState != _prevLineState)
            {
                // With the latch, the previous value stays Alarm and this part reports Alarm in
                // place of the new value, without flagging a change.
                if (_prevLineState != Enums.LineStates.Alarm || !ResetAlarm)
                {
                    _prevLineState = _currLineState;
                    hasChangedState = true;
                }
                else
                {
                    outCLineState = Enums.LineStates.Alarm;
                }
            }

            cStates.Add(outCLineState);

            // A mode with numeric value n maps to the LineStates member n above
            // EvolutiveZoneDisarmed. When no such member exists, _currModeState keeps its last
            // value.
            if (Enum.IsDefined(typeof(Enums.LineStates), (int)Mode + (int)Enums.LineStates.EvolutiveZoneDisarmed))
            {
                _currModeState = (Enums.LineStates)((int)Mode + (int)Enums.LineStates.EvolutiveZoneDisarmed);
            }
            if (_currModeState != _prevModeState)
            {
                _prevModeState = _currModeState;
                hasChangedState = true;
            }
            // dzmInvalid, which the constructor sets, still takes part in change tracking but adds
            // nothing to the set.
            if (Mode != Enums.TDeaMapZoneMode.dzmInvalid)
            {
                cStates.Add(_currModeState);
            }
            
            // The additional state is taken only for defined levels from SporadicCut through
            // TamperMems, and never while the reported line state is Normal. Otherwise the field
            // keeps its previous value and is simply left out of the set, so leaving this range
            // does not by itself flag a change.
            if (LineStatusLevel >= (int)Enums.LineStates.SporadicCut && LineStatusLevel <= (int)Enums.LineStates.TamperMems && Enum.IsDefined(typeof(Enums.LineStates), LineStatusLevel) && outCLineState != Enums.LineStates.Normal)
            {
                _currAdditionalLineState = (Enums.LineStates)LineStatusLevel;
                cStates.Add(_currAdditionalLineState);
            }
            
            if (_currAdditionalLineState != _prevAdditionalLineState)
            {
                _prevAdditionalLineState = _currAdditionalLineState;
                hasChangedState = true;
            }

            if (hasChangedState)
            {
                // A fresh copy replaces the published set only on flagged passes. Unflagged passes
                // leave the earlier set in place, even if cStates differs from it.
                _lineStatesSet = new HashSet<Enums.LineStates>(cStates);
                NotifyStateChangeUpwards(this);
            }
        }

        public override Dictionary<string, bool> GetCurrentStatesDictionary()
        {
            // Built from the whole published set, so the line, mode and additional states can be
            // reported together.
            return _lineStatesSet.BuildEnumDescriptionMatchDictionary<Enums.LineStates>([
                Enums.LineStates.Startup,
            ]);
        }

        public override Dictionary<string, object> GetSettings()
        {
            Dictionary<string, object> result = new()
            {
                { "device_number", DeviceNumber },
                { "reset_alarm", ResetAlarm },
            };
            result.CreateSettings();
            return result;
        }
    }
}
