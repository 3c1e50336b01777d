using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.start7.module.models;

/// <summary>
/// A node of the controller's tree: the root, or a device at its address (option, id, level, type,
/// num1..num3 and ip in its settings) under the internal type the configuration gives it.
/// </summary>
internal class Start7Unit(string uid, string internalType, string name, ISettings settings, UnitType unitType, string[][] binds)
    : IxrarenUnit(uid, internalType, name, unitType, settings, new StatesContainer(uid, binds))
{
    internal static readonly string[][] RootBinds = [["CONNECTED", "DISCONNECTED", "UNKNOWN"]];

    internal static readonly string[][] DeviceBinds =
        [["NORMAL", "ALARM", "FAULT", "UNKNOWN"], ["CONTROL_ON", "CONTROL_OFF"], ["ON", "OFF"]];
}
