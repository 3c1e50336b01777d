namespace dralaria.driver.streletz.module.units;

using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

/// <summary>
/// Сегмент - группа устройств с ролями
/// </summary>
internal class Segment(string uid, string internalType, string name, ISettings settings)
    : IxrarenUnit(uid, internalType, name, UnitType.Group, settings)
{
}
