using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.consts;

namespace dralaria.driver.emulator.module.units
{
    /// <summary>
    /// Модель входа
    /// </summary>
    internal class Input(string uid, string name, ISettings @params) : BaseUnit(uid, "EMULATOR_INPUT", name, UnitType.Input, @params, [["ALARM", "DISARM", "ARM"]]), IArmableUnit
    {
    }//class
}//nmsp
