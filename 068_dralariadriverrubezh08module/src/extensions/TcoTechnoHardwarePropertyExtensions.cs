/*
 * Builds a RubezhTcoTechno from an ITcoTechnoUnit by combining identity fields from the shared
 * identity getters with technical settings kept in a nested settings object. That nested object
 * sits under tco_techno_settings in unit.Settings, and each getter in this class fetches it again
 * before reading its own short key with 0 as the default argument. ToDto copies the twelve
 * identity fields first and then the thirteen technical ones.
 */
using System;

using dralaria.primitives.poco.interfaces;

using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class TcoTechnoHardwarePropertyExtensions
{
  /// <summary>
  /// This call passes no default argument; all thirteen getters below call it, so one ToDto looks
  /// up the nested object thirteen times.
  /// </summary>
  public static ISettings GetTechnoSettings(this ITcoTechnoUnit unit) => unit.Settings.Get<ISettings>("tco_techno_settings");

  public static byte      GetTechnoConfig   (this ITcoTechnoUnit unit) => unit.GetTechnoSettings().Get<byte>     ( "techno_config"   ,0 );

  /// <summary>
  /// The text areas come in pairs that share one LED byte: areas 0 and 1 use area01_leds, and areas
  /// 2 and 3 use area23_leds.
  /// </summary>
  public static byte      GetArea0Text      (this ITcoTechnoUnit unit) => unit.GetTechnoSettings().Get<byte>     ( "area0_text"      ,0 );
  public static byte      GetArea1Text      (this ITcoTechnoUnit unit) => unit.GetTechnoSettings().Get<byte>     ( "area1_text"      ,0 );
  public static byte      GetArea01Leds     (this ITcoTechnoUnit unit) => unit.GetTechnoSettings().Get<byte>     ( "area01_leds"     ,0 );

  public static byte      GetArea2Text      (this ITcoTechnoUnit unit) => unit.GetTechnoSettings().Get<byte>     ( "area2_text"      ,0 );
  public static byte      GetArea3Text      (this ITcoTechnoUnit unit) => unit.GetTechnoSettings().Get<byte>     ( "area3_text"      ,0 );
  public static byte      GetArea23Leds     (this ITcoTechnoUnit unit) => unit.GetTechnoSettings().Get<byte>     ( "area23_leds"     ,0 );

  /// <summary>
  /// The three levels are the only 16-bit values in this group, so they range from 0 to 65535;
  /// nothing here checks that they are in any order.
  /// </summary>
  public static ushort    GetLevel1         (this ITcoTechnoUnit unit) => unit.GetTechnoSettings().Get<ushort>   ( "level1"          ,0 );
  public static ushort    GetLevel2         (this ITcoTechnoUnit unit) => unit.GetTechnoSettings().Get<ushort>   ( "level2"          ,0 );
  public static ushort    GetLevel3         (this ITcoTechnoUnit unit) => unit.GetTechnoSettings().Get<ushort>   ( "level3"          ,0 );

  public static byte      GetUpdatePeriod   (this ITcoTechnoUnit unit) => unit.GetTechnoSettings().Get<byte>     ( "update_period"   ,0 );
  public static byte      GetAnalogType     (this ITcoTechnoUnit unit) => unit.GetTechnoSettings().Get<byte>     ( "analog_type"     ,0 );
  public static byte      GetAverageValue   (this ITcoTechnoUnit unit) => unit.GetTechnoSettings().Get<byte>     ( "average_value"   ,0 );

  /// <summary>
  /// Each property gets its value from exactly one getter call; the technical values go through the
  /// nested tco_techno_settings lookup.
  /// </summary>
  public static RubezhTcoTechno ToDto (this ITcoTechnoUnit unit) =>
    new RubezhTcoTechno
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
      TechnoConfig    = unit.GetTechnoConfig    (),
      Area0Text       = unit.GetArea0Text       (),
      Area1Text       = unit.GetArea1Text       (),
      Area01Leds      = unit.GetArea01Leds      (),
      Area2Text       = unit.GetArea2Text       (),
      Area3Text       = unit.GetArea3Text       (),
      Area23Leds      = unit.GetArea23Leds      (),
      Level1          = unit.GetLevel1          (),
      Level2          = unit.GetLevel2          (),
      Level3          = unit.GetLevel3          (),
      UpdatePeriod    = unit.GetUpdatePeriod    (),
      AnalogType      = unit.GetAnalogType      (),
      AverageValue    = unit.GetAverageValue    ()
    };
}
