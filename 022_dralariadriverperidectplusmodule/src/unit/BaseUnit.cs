using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.lib.driver.states;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using IxrarenUnit = dralaria.primitives.poco.IxrarenUnit;
using IxrarenUnitType = dralaria.primitives.consts.UnitType;

namespace dralaria.driver.peridect_plus.module.unit;

/// <summary>
///     Базовый класс юнита Peridect Plus
/// </summary>
public abstract class BaseUnit : IxrarenUnit, IBaseUnit
{
    /// <summary>
    /// The value comes from the "address" setting and is 0 when that setting is absent.
    /// </summary>
    public int Address => Settings.Get("address", 0);
    /// <summary>
    ///     Конструктор юнита
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="unitType"></param>
    /// <param name="name"></param>
    /// <param name="uType"></param>
    /// <param name="settings"></param>
    /// <param name="states"></param>
    internal BaseUnit(string uid, string unitType, string name, IxrarenUnitType uType, ISettings settings, IStates states) :
        base(
            uid,
            unitType,
            name,
            uType,
            settings,
            states
        )
    { }

    /// <summary>
    ///     Создание контейнера состояний для юнита
    /// </summary>
    /// <param name="uid">UID</param>
    /// <param name="bindsState"></param>
    /// <param name="alarms"></param>
    /// <returns></returns>
    protected static IStates createStatesContainer(string uid, string[][] bindsState, string[] alarms)
    {
        // The unit UID is passed so the container is tied to this unit.
        return new StatesContainer(uid, bindsState, alarms);
    }

    /// <summary>
    ///     Получение состояний юнита по умолчанию
    /// </summary>
    /// <returns> Состояния для юнита по умолчанию</returns>
    public abstract string[] GetDefaultStates();
}
