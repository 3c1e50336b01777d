/*
 * Reads the work mode, backlight mode and zone-list flag of an ISuPuo02Unit from flat su_puo02_
 * keys. ToDto builds a RubezhSuPuo02 that carries them after the five common header fields.
 */
using System;

using dralaria.primitives.poco.interfaces;

using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class SuPuo02HardwarePropertyExtensions
{
  public static byte      GetWorkMode           (this ISuPuo02Unit unit) => unit.Settings.Get<byte>     ( "su_puo02_work_mode"            ,0 );
  public static byte      GetBacklightMode      (this ISuPuo02Unit unit) => unit.Settings.Get<byte>     ( "su_puo02_backlight_mode"       ,0 );
  /// <summary>
  /// The only bool setting in this class passes false as the default argument, while the two mode
  /// bytes pass 0.
  /// </summary>
  public static bool      GetZoneListDisable    (this ISuPuo02Unit unit) => unit.Settings.Get<bool>     ( "su_puo02_zone_list_disable"    ,false );

  public static RubezhSuPuo02 ToDto (this ISuPuo02Unit unit) =>
    new RubezhSuPuo02
    {
      HardwareType       = unit.GetHardwareType        ( ),
      Serial             = unit.GetSerial              ( ),
      Version            = unit.GetVersion             ( ),
      Subversion         = unit.GetSubversion          ( ),
      HardwareFlags      = unit.GetHardwareFlags       ( ),
      WorkMode           = unit.GetWorkMode            ( ),
      BacklightMode      = unit.GetBacklightMode       ( ),
      ZoneListDisable    = unit.GetZoneListDisable     ()
    };
}
