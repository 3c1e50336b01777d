/*
 * Models one input of a parent device as a child unit. Address, function, normal state, debounce,
 * direction and resource number are read from its settings on every access, each call passing a
 * fallback value. Its state container has one group of UNKNOWN, ACTIVE and NORM and no alarms. The
 * unit type is Interface unless the caller passes another.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.perco.module.unit.child;

public class Pad: ChildDevice
{
  /// <summary>
  /// Setting keys are internal constants so other code in the assembly can read the same keys.
  /// </summary>
  internal const string FUNCTION = "function";
  internal const string NORMAL_STATE = "normal_state";
  internal const string DEBOUNCE = "debounce";
    internal const string DIRECTION = "resource_direction";
  internal const string RESOURCE_NAMBER = "resource_number";

  // Сетевой адрес внешнего устройства
  public override byte Address => Settings.Get<byte>("address",0);

        // Функция входа
  public string Function => Settings.Get<string>(FUNCTION, "");

        // Нормальное состояние входа
  public string NormalState => Settings.Get<string>(NORMAL_STATE, "");

        // Время подавления дребезга
  public int Debounce => Settings.Get<int>(DEBOUNCE, 20);

  // Направление для аксессуара
  public int Direction => Settings.Get<int>(DIRECTION,0);

  // Номер ресурса
  public int ResourceNumber => Settings.Get<int>(RESOURCE_NAMBER, 0);
  
  private static string[][] BindsState => [
     ["UNKNOWN", "ACTIVE", "NORM"]
  ];

  private static string[] Alarms => [];
        /// <summary>
        /// The optional type lets the same input class be registered under other unit types.
        /// </summary>
        public Pad(string uid, string unitType, string name, ISettings settings, UnitType type = UnitType.Interface) :
        base(uid, unitType, name, type, settings, createStatesContainer(uid, BindsState, Alarms))
  {
    
  }
}
