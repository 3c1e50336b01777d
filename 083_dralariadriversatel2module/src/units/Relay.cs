/*
 * Models a relay as a Relay unit, internal type SATEL2_RELAY, whose Update pushes states into the
 * inherited state list.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.satel2.module.units;

/// <summary>
/// <i>Польский контроллер интегрированной системы безопасности и мониторинга</i>
/// <see href="https://satel.pl/en/catalog/"/>
/// </summary>
public class Relay : BaseUnit
{
    public Relay(string uid,string name, ISettings @params) : base(uid, "SATEL2_RELAY", name, UnitType.Relay, @params)
    {
    }

    public IStates? Update(IState state)
    {
        // Null when this returns false; else the full list of states comes back.
        if (!ListCurrentStates.Update(state))
            return null;

        return ListCurrentStates;
    }
}
