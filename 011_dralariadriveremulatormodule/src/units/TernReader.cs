using dralaria.primitives.poco.interfaces;
using dralaria.primitives.consts;

namespace dralaria.driver.emulator.module.units
{
    /// <summary>
    /// Модель тянучки считывателя
    /// </summary>
    internal class TernReader(string uid, string name, ISettings @params) : BaseUnit(uid, "EMULATOR_TERN_READER", name, UnitType.Reader, @params, [["UNLOCKED", "LOCKED"], ["OPENED", "CLOSED"], ["ALARM"]])
    {
    }//class
}//nmsp
