/*
 * Wraps each state update in a StateRecord and passes it to the base Update. The record's alarm
 * level is ALARM for ALERT or WARN and NONE for any other state string.
 */
using dralaria.driver.adapter.abstractions;
using dralaria.primitives.poco.interfaces.messages;
using SharpUtils;

namespace dralaria.driver.rubezh_strazh.run.Utils {

    internal class RubezhStrazhStateMachine : TreeBaseStates {

        public override bool Update(IState state) {

            return base.Update(new StateRecord(state) {
                            Level = getAlarmLevel(state)
                        });
        }

        private AlarmLevel getAlarmLevel(IState state) {

            return state.State switch {
                "ALERT" => AlarmLevel.ALARM,
                "WARN"  => AlarmLevel.ALARM,
                _       => AlarmLevel.NONE
            };

        }

    }

}
