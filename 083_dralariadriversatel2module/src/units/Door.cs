/*
 * Models a door as a Lock unit, internal type SATEL2_DOOR, whose Update feeds incoming states into
 * its state list.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.satel2.module.units;

/// <summary>
/// <i>Польский контроллер интегрированной системы безопасности и мониторинга</i>
/// <see href="https://satel.pl/en/catalog/"/>
/// </summary>
public class Door : BaseUnit
{
    public Door(string uid, string name, ISettings @params) : base(uid, "SATEL2_DOOR", name, UnitType.Lock, @params)
    {
    }

    public IStates? Update(IState state)
    {
        // Returns null when this reports false; otherwise the whole list, not just the given
        // state.
        if (!ListCurrentStates.Update(state))
            return null;

        return ListCurrentStates;
    }
}
