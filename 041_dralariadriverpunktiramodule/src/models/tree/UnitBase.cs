/*
 * Base for tree units that gives each unit its own StatesContainer, built from its uid and bind
 * table, and shared state codes; subclasses supply SetupStates.
 */
using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;

namespace dralaria.driver.punktir_a.module.models.tree;

internal abstract class UnitBase : IxrarenUnit
{
    internal const byte UNKNOWN_STATE = 0x0;
    internal const byte DISCONNECTED_STATE = 0x2;
    internal const byte CONNECTED_STATE = 0x3;
    
    /// <summary>
    /// Passes unitType before settings to the base, unlike this constructor's own parameter order.
    /// </summary>
    internal UnitBase(string uid, string internalType, string name, dralaria.primitives.poco.interfaces.ISettings settings, UnitType unitType, string[][] binds) 
        : base(uid, internalType, name, unitType, settings, new StatesContainer(uid, binds, null)) 
    { }

    internal abstract IEnumerable<string> SetupStates(params int[] states);
}
