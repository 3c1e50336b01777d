using dralaria.primitives.poco.interfaces;
using dralaria.primitives.consts;

namespace dralaria.driver.emulator.module.units
{
    /// <summary>
    /// Модель тянучки замка
    /// </summary>
    internal class TernLock(string uid, string name, ISettings @params) : BaseUnit(uid, "EMULATOR_TERN_LOCK", name, UnitType.Lock, @params, [["LOCKED", "UNLOCKED"]])
    {
    }//class
}//nmsp
