/*
 * Shared base for the driver's tree units. Each subclass passes its type tag, unit type and
 * state-name pairs, and the states container is built from the uid and those pairs. Each subclass
 * also supplies SetupStates, which takes state codes and returns strings.
 */
using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.voron.module.models.tree;

internal abstract class UnitBase : IxrarenUnit
{
    /// <summary>
    /// These are byte state codes shared by all units.
    /// </summary>
    internal const byte UNKNOWN_STATE = 0;
    internal const byte DISCONNECTED_STATE = 2;
    internal const byte CONNECTED_STATE = 3;

    /// <summary>
    /// The StatesContainer shares the unit's uid.
    /// </summary>
    internal UnitBase(string uid, string internalType, string name, ISettings settings, UnitType unitType, string[][] binds)
        : base(uid, internalType, name, unitType, settings, new StatesContainer(uid, binds))
    {
    }

    internal abstract IEnumerable<string> SetupStates(params int[] states);
}
