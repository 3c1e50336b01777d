/*
 * Models a zone, internal type SATEL2_ZONE, as a Relay unit like Relay, merging incoming states
 * into the inherited list.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.satel2.module.units;

/// <summary>
/// <i>Польский контроллер интегрированной системы безопасности и мониторинга</i>
/// <see href="https://satel.pl/en/catalog/"/>
/// </summary>
public class Zone:BaseUnit
{
    public Zone(string uid,string name, ISettings @params) : base(uid, "SATEL2_ZONE", name, UnitType.Relay, @params)
    {
    }
    
    public IStates? Update(IState state)
    {
        // False maps to null; true returns every current state, not just the new one.
        if (!ListCurrentStates.Update(state))
            return null;

        return ListCurrentStates;
    }
}
