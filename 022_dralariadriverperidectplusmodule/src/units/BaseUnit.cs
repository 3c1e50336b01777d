/*
 * Common base for this driver's units: it adds an Address read from settings (0 when absent) and a
 * helper that builds each subclass's states container.
 */
using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.peridect_plus.module.units;

public abstract class BaseUnit : IxrarenUnit,
    IBaseUnit
{
    public int Address => Settings.Get(Params.ADDRESS, 0);

    internal BaseUnit(string uid, string unitType, string name, UnitType uType, ISettings settings, IStates states)
        : base(uid, unitType, name, uType, settings, states)
    { }

    /// <summary>
    /// Static so subclasses can call it inside their base-constructor arguments, before the
    /// instance exists.
    /// </summary>
    protected static IStates createStatesContainer(string uid, string[][] bindsState, string[] alarms)
        => new lib.driver.states.StatesContainer(uid, bindsState, alarms);
}
