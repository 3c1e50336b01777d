using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.consts;

namespace dralaria.driver.emulator.module.units
{
    /// <summary>
    /// Модель считывателя
    /// </summary>
    internal class Reader(string uid, string name, ISettings @params) : BaseUnit(uid, "EMULATOR_READER", name, UnitType.Reader, @params, [["UNLOCKED", "LOCKED"], ["OPENED", "CLOSED"], ["ALARM"]])
    {
    }//class
}//nmsp
