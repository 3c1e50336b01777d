using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.consts;

namespace dralaria.driver.emulator.module.units
{
    /// <summary>
    /// Модель верификатора
    /// </summary>
    internal class Verifier(string uid, string name, ISettings @params) : BaseUnit(uid, "EMULATOR_VERIFIER", name, UnitType.Verifier, @params, [["ADDED"]])
    {
    }//class
}//nmsp
