using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;

namespace dralaria.driver.emulator.module.units
{
    /// <summary>
    /// Юнит, который можно взять на охрану
    /// </summary>
    internal interface IArmableUnit : IUnit, INode<IUnit>
    {
    }//interface
}//nmsp
