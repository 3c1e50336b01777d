/*
 * Wraps a parsed Alarm message. It turns the device state into a state event name, gives readable
 * values with safe fallbacks when parts are missing, and builds the list of display parameters.
 * Equality and the hash use state, alarm level, sigma and isotope. ToString either fills the
 * alarm-finished format or joins the parameter list.
 */
using Dorreza.run.Protocol;
using Dorreza.run.Properties;

namespace Dorreza.run
{
    class MessageWrapper
    {
        /// <summary>
        /// A null message maps to Error and then to "DISCONNECTED". A null or empty state counts as
        /// Ready and gives "NORMAL". Alarm gives "ALARM" plus the level, for example "ALARM3". Any
        /// state that is not listed gives an empty string.
        /// </summary>
        internal string State {
            get {
                switch (this._message == null ? StateInfo.Error : string.IsNullOrEmpty(this._message.State) ? StateInfo.Ready : this._message.State)
                {
                    case StateInfo.Error:
                        return Consts.EVT_DISCONNECTED;
                    case StateInfo.Preperation:
                        return Consts.EVT_PREPARATION;
                    case StateInfo.Ready:
                        return Consts.EVT_NORMAL;
                    case StateInfo.Alarm:
                        return string.Format(Consts.EVT_ALARM_FORMAT, this.AlarmLevel);
                    case StateInfo.AlarmFin:
                        return Consts.EVT_ALARM_FIN;
                    default:
                        return string.Empty;
                }
            }
        }
        /// <summary>
        /// Each accessor falls back to 0 or an empty string when the message or its nested Time or
        /// Win part is missing.
        /// </summary>
        internal int AlarmLevel { get => this._message?.Level ?? 0; }
        internal string AlarmMax { get => this._message?.Time?.Max ?? string.Empty; }
        internal double Value { get => this._message?.Win?.Value ?? 0; }
        internal string Isotope { get => this._message?.Win?.Name ?? string.Empty; }
        internal string MaxValue { get => this._message?.Win?.DeltaMax ?? string.Empty; }
        internal string SummCount { get => this._message?.SummCounts ?? string.Empty; }


        /// <summary>
        /// Rows are built only in the Ready, Alarm and AlarmFin states. In every other state,
        /// including a null message, the list is empty. A whitespace-only state counts as Ready
        /// here.
        /// </summary>
        internal IEnumerable<AnalogParam> Params {
            get
            {
                var res = new List<AnalogParam>();

                var state = this._message == null ? StateInfo.Error : string.IsNullOrWhiteSpace(this._message.State) ? StateInfo.Ready : this._message.State;
                if (state == StateInfo.Ready || state == StateInfo.Alarm || state == StateInfo.AlarmFin)
                {
                    // Sigma is shown only when it is above 0.01, so 0.005 is left out and 0.02 is
                    // shown.
                    if (this.Value > 0.01)
                        res.Add(new AnalogParam(Resources.APParamSigma, Value.ToString()));

                    // Unlike the rows after it, the sum count is always added in these states,
                    // even when it is empty.
                    res.Add(new AnalogParam(Resources.APParamSummCount, SummCount));
                    
                    if (!string.IsNullOrWhiteSpace(this.Isotope))
                        res.Add(new AnalogParam(Resources.APParamIsotope, Isotope));
                
                    if (!string.IsNullOrWhiteSpace(this.MaxValue))
                        res.Add(new AnalogParam(Resources.APParamMaxValue, MaxValue));

                    // Each mode that is present is cast to its enum and shown by its description.
                    // A value with no matching enum member gives "-".
                    if (this._message.Service is Command cmd)
                    {
                        if (cmd.TestK.HasValue)
                            res.Add(new AnalogParam(Resources.APParamTestK, ((TestKMode)cmd.TestK.Value).GetDescription()));

                        if (cmd.Sound.HasValue)
                            res.Add(new AnalogParam(Resources.APParamSound, ((SoundMode)cmd.Sound.Value).GetDescription()));

                        if (cmd.Blink.HasValue)
                            res.Add(new AnalogParam(Resources.APParamBlink, ((BlinkMode)cmd.Blink.Value).GetDescription()));
                    }
                }

                return res;
            }
        }

        /// <summary>
        /// Wraps a null message, so its state is "DISCONNECTED", its level and sigma are 0, and it
        /// has no parameters.
        /// </summary>
        internal static readonly MessageWrapper Empty = new MessageWrapper(null);
        readonly Alarm _message;

        internal MessageWrapper(Alarm message) => this._message = message;

        public override bool Equals(object obj)
        {
            return Equals(obj as MessageWrapper);
        }

        protected bool Equals(MessageWrapper other)
        {
            // Equality and the hash both include Value, so wrappers with different sigma values
            // are not equal.
            return other != null && State.Equals(other.State) && AlarmLevel.Equals(other.AlarmLevel) && Value.Equals(other.Value) && Isotope.Equals(other.Isotope);

        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = this.State.GetHashCode();
                hashCode = (hashCode * 397) ^ this.AlarmLevel.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Value.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Isotope.GetHashCode();

                return hashCode;
            }
        }
        /// <summary>
        /// For AlarmFin, the AlarmFinFmt resource gets isotope, level and the maximum alarm time.
        /// Otherwise the rows are joined with a comma and two spaces.
        /// </summary>
        public override string ToString() => this._message?.State == StateInfo.AlarmFin ? 
            string.Format(Resources.AlarmFinFmt, this.Isotope, this.AlarmLevel, this.AlarmMax) : 
            string.Join(",  ", this.Params);
    }
}
