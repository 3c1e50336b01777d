using dralaria.primitives.poco.interfaces;
using dralaria.primitives.consts;

namespace dralaria.driver.emulator.module.units
{
    /// <summary>
    /// Модель выхода
    /// </summary>
    internal class Output(string uid, string name, ISettings @params) : BaseUnit(uid, "EMULATOR_OUTPUT", name, UnitType.Output, @params, [["NORMAL", "ACTIVE"]])
    {
    }//class
}//nmsp
