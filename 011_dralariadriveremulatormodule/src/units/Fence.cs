using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.consts;

namespace dralaria.driver.emulator.module.units
{
    /// <summary>
    /// Модель забора
    /// </summary>
    internal class Fence(string uid, string name, ISettings @params) : BaseUnit(uid, "EMULATOR_FENCE", name, UnitType.Fence, @params, [["ALARM", "DISARM", "ARM"]]), IArmableUnit
    {
    }//class
}//nmsp
