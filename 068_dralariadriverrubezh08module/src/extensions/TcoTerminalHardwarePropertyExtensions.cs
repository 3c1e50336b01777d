/*
 * Builds a RubezhTcoTerminal from an ITcoTerminalUnit. The twelve identity fields come from the
 * shared identity getters, and the single terminal value, the sign mode, is read from a nested
 * settings object under tco_terminal_settings.
 */
using System;

using dralaria.primitives.poco.interfaces;

using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class TcoTerminalHardwarePropertyExtensions
{
  /// <summary>
  /// This nested lookup passes no default argument; GetSignMode calls it every time and then reads
  /// the sign_mode byte with 0 as its default.
  /// </summary>
  public static ISettings GetTerminalSettings(this ITcoTerminalUnit unit) => unit.Settings.Get<ISettings>("tco_terminal_settings");

  public static byte      GetSignMode       (this ITcoTerminalUnit unit) => unit.GetTerminalSettings().Get<byte>         ( "sign_mode"            ,0 );

  public static RubezhTcoTerminal ToDto (this ITcoTerminalUnit unit) =>
    new RubezhTcoTerminal
    {
      Serial          = unit.GetSerial          (),
      Id              = unit.GetRubezhId        (),
      Type            = unit.GetTcoType         (),
      Name            = unit.GetRubezhName      (),
      NamePtr         = unit.GetNamePtr         (),
      Flags           = unit.GetTcoFlags        (),
      RltZoneName     = unit.GetRltZoneName     (),
      Group           = unit.GetGroup           (),
      HidType         = unit.GetHidType         (),
      HidSerial       = unit.GetHidSerial       (),
      HwElement       = unit.GetHwElement       (),
      AutoResetTime   = unit.GetAutoRestTime    (),
      SignMode        = unit.GetSignMode        ()
    };
}
