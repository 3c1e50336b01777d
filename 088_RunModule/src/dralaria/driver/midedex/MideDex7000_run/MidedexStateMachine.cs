/*
 * Tags each incoming state with an alarm level derived from its state name, then hands the wrapped
 * record to the base tree-state update.
 */
using dralaria.driver.adapter.abstractions;
using dralaria.primitives.poco.interfaces.messages;
using SharpUtils;

namespace dralaria.driver.midedex.MideDex7000_run {
    class MidedexStateMachine:TreeBaseStates {
        public override bool Update(IState state) {
            return base.Update(new StateRecord(state) { Level = getAlarmLevel(state) });
        }
        private AlarmLevel getAlarmLevel(IState state) {
            // Fire zones, evacuation mode and disconnection are critical; any other name,
            // including unknown ones, gets NONE.
            switch (state.State) {
                case "ACTIVE_FIRES_DZONES":
                case "MODE_EVACUATION":
                    return AlarmLevel.Critical;
                case "DISCONNECTED":
                    return AlarmLevel.Critical;
                default:                    
                    return AlarmLevel.NONE;
            }
        }
    }

}
