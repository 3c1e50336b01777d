using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.consts;

namespace dralaria.driver.emulator.module.units
{
    /// <summary>
    /// Модель пада
    /// </summary>
    internal class Pad(string uid, string name, ISettings @params) : BaseUnit(uid, "EMULATOR_PAD", name, UnitType.Input, @params, [["ALARM", "ARM", "DISARM"]]), IPadUnit
    {
    }//class
}//nmsp
