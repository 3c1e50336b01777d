using dralaria.lib.driver;
using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.emulator.module.units
{
    /// <summary>
    /// Модель базового юнита
    /// </summary>
    abstract internal class BaseUnit(string uid, string internalType, string name, UnitType type, ISettings @params, string[][] binds) : IxrarenUnit(uid, internalType, name, type, @params, new StatesContainer(uid, binds, ["ALARM"]))
    {
        /// <summary>
        /// Адрес юнита
        /// </summary>
        public int Address => Settings.Get("address", -1);
    }//class
}//nmsp
