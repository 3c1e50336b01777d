/*
 * Models an expander as a Peripheral unit, internal type SATEL2_EXPANDER, keeping its reported
 * states in the inherited state list.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.satel2.module.units;

/// <summary>
/// <i>Польский контроллер интегрированной системы безопасности и мониторинга</i>
/// <see href="https://satel.pl/en/catalog/"/>
/// </summary>
public class Expander : BaseUnit
{
    public Expander(string uid,string name, ISettings @params) : base(uid, "SATEL2_EXPANDER", name, UnitType.Peripheral, @params)
    {
    }

    public IStates? Update(IState state)
    {
        // False yields null; true yields the full list, not only the passed state.
        if (!ListCurrentStates.Update(state))
            return null;

        return ListCurrentStates;
    }
}
