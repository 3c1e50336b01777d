/*
 * Models a reader as a child unit whose address and direction come from its settings, with
 * fallback 0. It has one state group, LINK_ON or LINK_OFF, and LINK_OFF is its only alarm.
 */
using dralaria.boilerplate.data.model;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.perco.module.unit.child;

public class ReaderObj: ChildDevice
{
  public ReaderObj(string uid, string unitType, string name, ISettings settings) :
    base(uid, unitType, name, default(primitives.consts.UnitType), settings, createStatesContainer(uid, BindsState, Alarms))
  { }

  // Сетевой адрес считывателя
  public override byte Address => Settings.Get<byte>("address", 0);

  // Направление для аксессуара
  public byte Direction => Settings.Get<byte>("direction", 0);

  private static string[][] BindsState => [
     ["LINK_ON", "LINK_OFF"]
  ];

  private static string[] Alarms => [
     "LINK_OFF"
  ];

  /// <summary>
  /// Compares by Uid alone, and null gives false.
  /// </summary>
  public bool Equals(AccessPoint other)
  {
    if (other is null)
      return false;
    return 
      other.Uid == Uid;
  }
}
