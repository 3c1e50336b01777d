/*
 * Models a group as a Light unit, internal type SATEL2_GROUP, with states merged into the
 * inherited list by Update.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.satel2.module.units;

/// <summary>
/// <i>Польский контроллер интегрированной системы безопасности и мониторинга</i>
/// <see href="https://satel.pl/en/catalog/"/>
/// </summary>
public class Group : BaseUnit
{
    public Group(string uid,string name, ISettings @params) : base(uid, "SATEL2_GROUP", name, UnitType.Light, @params)
    {
    }

    public IStates? Update(IState state)
    {
        // Null signals a false result here; otherwise callers receive every current state, not
        // just this one.
        if (!ListCurrentStates.Update(state))
            return null;

        return ListCurrentStates;
    }
}
