namespace dralaria.driver.streletz.module.units;

using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

/// <summary>
/// Пользователь
/// </summary>
internal class User(string uid, string internalType, string name, ISettings settings) : IxrarenUnit(uid, internalType, name, UnitType.USER, settings);
