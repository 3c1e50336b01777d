using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.consts;

namespace dralaria.driver.emulator.module.units
{
    /// <summary>
    /// Модель группы зон
    /// </summary>
    internal class ZoneGroup(string uid, string name, ISettings @params) : BaseUnit(uid, "EMULATOR_ZONE_GROUP", name, UnitType.ZoneGroup, @params, [["ALARM", "DISARM", "ARM"]]), IArmableUnit
    {
    }//class
}//nmsp
