using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.consts;

namespace dralaria.driver.emulator.module.units
{
    /// <summary>
    /// Модель зоны
    /// </summary>
    internal class Zone(string uid, string name, ISettings @params) : BaseUnit(uid, "EMULATOR_ZONE", name, UnitType.Zone, @params, [["ALARM", "DISARM", "ARM"]]), IArmableUnit
    {
    }//class
}//nmsp
