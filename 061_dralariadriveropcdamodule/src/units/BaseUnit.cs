/*
 * Abstract base for the module's units: it passes identity, type, settings and states to
 * IxrarenUnit and gives subclasses one shared way to build their states object.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.lib.driver.states;

namespace dralaria.driver.opc.da.module.units
{
    public abstract class BaseUnit : IxrarenUnit
    {
        /// <summary>
        /// Being internal, this constructor keeps subclasses within this assembly.
        /// </summary>
        internal BaseUnit(string uid, string unitType, string name, UnitType uType, ISettings settings, IStates states)
            : base(uid, unitType, name, uType, settings, states)
        {
        }

        /// <summary>
        /// Static so a subclass can build the IStates value inside its base(...) call, before any
        /// instance exists.
        /// </summary>
        protected static IStates createStatesContainer(string uid, string[][] bindsState, string[] alarms)
        {
            return new StatesContainer(uid, bindsState, alarms);
        }
    }
}
