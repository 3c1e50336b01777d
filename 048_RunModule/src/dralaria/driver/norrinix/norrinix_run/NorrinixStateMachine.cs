/*
 * Wraps each incoming state in a record tagged with an alarm level, then hands it to the base
 * state tree; four fixed state codes mean Alarm, and every other code means NONE.
 */
using dralaria.driver.adapter.abstractions;
using dralaria.primitives.poco.interfaces.messages;


namespace dralaria.driver.norrinix.norrinix_run
{
    internal class NorrinixStateMachine : SharpUtils.TreeBaseStates
    {
        public override bool Update(IState state)
        {
            // The base Update receives this record, not the original state, and its result is
            // returned unchanged.
            StateRecord s = new(state)
            {
                Level = getAlarmLevel(state)
            };

            return base.Update(s);
        }

        AlarmLevel getAlarmLevel(IState state)
        {
            AlarmLevel alarmLevel;
            // Matching is exact and case-sensitive, so "lost", a null code or an unknown code
            // falls to default and gives NONE.
            switch (state.State)
            {
                case "LOST": // Драйвера связи нет
                case "CRACKED": // Проникновение
                case "HELD": // Нападение под принуждением
                case "POWER_ACCU": // Питание на аккумуляторном резерве
                    alarmLevel = AlarmLevel.Alarm;
                    break;
                default:
                    alarmLevel = AlarmLevel.NONE;
                    break;
            }
            return alarmLevel;
        }
        public NorrinixStateMachine()
        {
        }
    }
}
