using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.consts;

namespace dralaria.driver.emulator.module.units
{
    /// <summary>
    /// Модель шлейфа
    /// </summary>
    internal class Loop(string uid, string name, ISettings @params) : BaseUnit(uid, "EMULATOR_LOOP", name, UnitType.PowerLoop, @params, [["ALARM", "DISARM", "ARM"]]), IArmableUnit
    {
    }//class
}//nmsp
