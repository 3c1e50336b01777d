using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.consts;

namespace dralaria.driver.emulator.module.units
{
    /// <summary>
    /// Модель детектора зоны
    /// </summary>
    internal class ZoneDetector(string uid, string name, ISettings @params) : BaseUnit(uid, "EMULATOR_ZONE_DETECTOR", name, UnitType.Zone, @params, [["ALARM", "DISARM", "ARM"]]), IArmableUnit
    {
    }//class
}//nmsp
