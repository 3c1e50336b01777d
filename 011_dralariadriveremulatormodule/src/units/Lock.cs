using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.consts;

namespace dralaria.driver.emulator.module.units
{
    /// <summary>
    /// Модель замка
    /// </summary>
    internal class Lock(string uid, string name, ISettings @params) : BaseUnit(uid, "EMULATOR_LOCK", name, UnitType.Lock, @params, [["LOCKED", "UNLOCKED"]])
    {
    }//class
}//nmsp
