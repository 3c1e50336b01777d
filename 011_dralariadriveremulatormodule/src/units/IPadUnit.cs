using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.emulator.module.units
{
    /// <summary>
    /// Пад, который передаёт взятие и снятие привязанным юнитам
    /// </summary>
    internal interface IPadUnit : IUnit
    {
    }//interface
}//nmsp
