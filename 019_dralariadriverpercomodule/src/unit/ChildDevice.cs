/*
 * Base for driver child units. Each subclass supplies a byte address and builds its states
 * container from a table of bound state groups and a list of alarms. `UpdateState` merges a batch
 * of incoming states.
 */
using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System.Collections.Generic;

namespace dralaria.driver.perco.module.unit
{
    public abstract class ChildDevice : IxrarenUnit
    {
        protected const string EVENT_FORMAT = "Event{0:X4}";

        internal ChildDevice(string uid, string unitType, string name, UnitType uType, ISettings settings, IStates states) : base(uid, unitType, name, uType, settings, states) { }

        public abstract byte Address { get; }

        public IStates UpdateState(IEnumerable<IState> state)
        {

            bool isChanged = false;

            // The `|=` operator applies every item to the list, even after an earlier item has
            // already changed it.
            foreach (var item in state)
                isChanged |= this.ListCurrentStates.Update(item);

            // Returns null when nothing changed, including for an empty batch, so a caller gets
            // the container only when there is something new.
            return isChanged ? this.ListCurrentStates : null;
        }

        protected static IStates createStatesContainer(string uid, string[][] bindsState, string[] alarms)
            => new StatesContainer(uid, bindsState, alarms);
    }
}
