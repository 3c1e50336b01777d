/*
 * Base for units addressed by a number. It passes its constructor arguments unchanged to
 * IxrarenUnit and exposes that number from its settings.
 */
using dralaria.driver.hikvision.acs.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.hikvision.acs.module.units;

/// <summary>
/// Number does a Settings lookup on every get. This class keeps no cached copy.
/// </summary>
internal class NumberedUnit(string uid, string internalType, string name, UnitType type, ISettings @params, IStates states) :
    IxrarenUnit(uid, internalType, name, type, @params, states), INumberedUnit
{
    /// <summary>
    /// Номер неодходимо хранить в поле Params => param_number
    /// </summary>
    public int Number => Settings.Get<int>("param_number");
}
