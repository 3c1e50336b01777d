using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.consts;

namespace dralaria.driver.emulator.module.units
{
    /// <summary>
    /// Модель радара
    /// </summary>
    internal class Radar(string uid, string name, ISettings @params) : BaseUnit(uid, "EMULATOR_RADAR", name, UnitType.Radar, @params, [["ALARM", "DISARM", "ARM"]]), IArmableUnit
    {
    }//class
}//nmsp
