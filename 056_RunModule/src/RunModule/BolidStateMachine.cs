/*
 * Wraps each incoming state in a StateRecord tagged with an alarm level before passing it to the
 * base Update. A state is Critical when its text exactly equals one of the alarm names, or has the
 * whole form STATE plus digits and that number is in the alarm number list. Every other state is
 * NORMAL.
 */
using dralaria.driver.adapter.abstractions;
using dralaria.primitives.poco.interfaces.messages;
using System.Text.RegularExpressions;

namespace RunModule
{
    internal class BolidStateMachine : SharpUtils.TreeBaseStates
    {
        public override bool Update(IState state)
        {
            return base.Update(new StateRecord(state)
            {
                Level = getAlarmLevel(state)
            });
        }

        private AlarmLevel getAlarmLevel(IState state)
        {
            // Example: "STATE17" parses to 17, which is listed, so Critical. "STATE5", "STATE17x"
            // and "state17" all give NORMAL. Digits too large for an int fail TryParse and also
            // give NORMAL.
            if (_alarmStates.Contains(state.State) 
                || 
                (_regex.Match(state.State) is var match 
                && match.Success 
                && match.Groups.Count > 1 
                && int.TryParse(match.Groups[1].Value, out int number) 
                && _alarmNumberStates.Contains(number)))
            {
                return AlarmLevel.Critical;
            }
            else
            {
                return AlarmLevel.NORMAL;
            }
        }

        /// <summary>
        /// The ^ and $ anchors make the pattern match only the whole string.
        /// </summary>
        private readonly Regex _regex = new("^STATE(\\d+)$");
        private readonly string[] _alarmStates = [
            "CORE_LOST",
            "ALARM"
            ];
        private readonly int[] _alarmNumberStates = [
                2,
                3,
                17,
                27,
                33,
                36,
                37,
                40,
                41,
                44,
                45,
                75,
                77,
                82,
                118,
                119,
                121,
                122,
                145,
                149,
                165,
                189,
                190,
                194,
                196,
                198,
                202,
                205,
                211,
                212,
                214,
                215,
                222,
                224,
                250,
                255
            ];
    }
}
