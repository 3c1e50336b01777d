/*
 * Tags each incoming state with an alarm level before passing it to the base state tree. A fixed
 * list of state strings counts as an alarm, and every other state counts as normal.
 */
using System;
using dralaria.driver.adapter.abstractions;
using dralaria.primitives.poco.interfaces.messages;
using SharpUtils;

namespace dralaria.driver.rubicon.axrbc_run
{
    internal class RubiconStateMachine:TreeBaseStates
    {
        public override Boolean Update(IState state)
        {
            // Builds a StateRecord from the state with Level set, then returns whatever
            // base.Update reports.
            return base.Update(new StateRecord(state)
            {
                Level = getAlarmLevel(state)
            });
        }

        AlarmLevel getAlarmLevel(IState state)
        {
            AlarmLevel r;
            // Matching is exact and case-sensitive, so "fire1", a null state or any unlisted value
            // falls to default and yields Normal.
            switch (state.State)
            {
                case "INTRUSION":
                case "TAMPER":
                case "ALARM":
                case "CRACKED":
                case "HELDED":
                case "FIRE1":
                case "FIRE2":
                case "ERROR":
                case "FAILURE":
                case "LINK_LOST":
                case "LOST":
                case "BOOTLOADER":
                case "MULTI_CONNECT":
                    {
                        r = AlarmLevel.Alarm;
                        break;
                    }
                default:
                    {
                        r = AlarmLevel.Normal;
                        break;
                    }
            }
            return r;
        }
    }
}
