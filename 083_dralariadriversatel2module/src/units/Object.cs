/*
 * Models an object as a Service unit, internal type SATEL2_OBJECT, holding its states in the list
 * inherited from the base unit.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System;

namespace dralaria.driver.satel2.module.units;

/// <summary>
/// <i>Польский контроллер интегрированной системы безопасности и мониторинга</i>
/// <see href="https://satel.pl/en/catalog/"/>
/// </summary>
public class Object : BaseUnit
{
    public Object(string uid,string name, ISettings @params) : base(uid, "SATEL2_OBJECT", name, UnitType.Service, @params)
    {
    }
    public IStates? Update(IState state)
    {
        // False gives null; true gives all current states, not only this one.
        if (!ListCurrentStates.Update(state))
            return null;

        return ListCurrentStates;
    }
}
