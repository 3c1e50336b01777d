/*
 * Reads the settings of an ISuCrd02Unit from its flat settings store and packs them into a
 * RubezhSuCrd02 transport object. Each getter looks up one fixed key with the su_crd02_ prefix in
 * unit.Settings through a typed Get call, passing 0 or false as the default argument. ToDto is the
 * single way out: it first fills the five header fields through the getters that
 * SuHardwarePropertyExtensions declares for ISuUnit, then calls every device getter here, one per
 * DTO property. The getters keep no state, so the order of calls does not matter.
 */
using System;

using dralaria.primitives.poco.interfaces;

using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

/// <summary>
/// Internal, so these getters are visible only inside this assembly; none of them caches anything,
/// so every call goes back to unit.Settings.
/// </summary>
internal static class SuCrd02HardwarePropertyExtensions
{
  /// <summary>
  /// Function1 to Function3 are single bytes under separate keys; nothing here range-checks them,
  /// so whatever byte is stored goes straight into the DTO.
  /// </summary>
  public static byte      GetFunction1                          (this ISuCrd02Unit unit) => unit.Settings.Get<byte>     ( "su_crd02_function1"                            ,0 );
  public static byte      GetFunction2                          (this ISuCrd02Unit unit) => unit.Settings.Get<byte>     ( "su_crd02_function2"                            ,0 );
  public static byte      GetFunction3                          (this ISuCrd02Unit unit) => unit.Settings.Get<byte>     ( "su_crd02_function3"                            ,0 );

  /// <summary>
  /// Each function has a paired rsprogram number whose key is the function key plus
  /// _rsprogram_number; ToDto copies these into the shorter Function1RsNumber to Function3RsNumber
  /// properties.
  /// </summary>
  public static byte      GetFunction1RsprogramNumber           (this ISuCrd02Unit unit) => unit.Settings.Get<byte>     ( "su_crd02_function1_rsprogram_number"           ,0 );
  public static byte      GetFunction2RsprogramNumber           (this ISuCrd02Unit unit) => unit.Settings.Get<byte>     ( "su_crd02_function2_rsprogram_number"           ,0 );
  public static byte      GetFunction3RsprogramNumber           (this ISuCrd02Unit unit) => unit.Settings.Get<byte>     ( "su_crd02_function3_rsprogram_number"           ,0 );

  public static byte      GetIndicationMode                     (this ISuCrd02Unit unit) => unit.Settings.Get<byte>     ( "su_crd02_indication_mode"                      ,0 );

  /// <summary>
  /// LockType, BurglaryDisable and StandaloneModeAccessDisable are the only bool settings here and
  /// pass false as the default argument; the other getters pass 0.
  /// </summary>
  public static bool      GetLockType                           (this ISuCrd02Unit unit) => unit.Settings.Get<bool>     ( "su_crd02_lock_type"                            ,false );
  public static byte      GetAutoLockOff                        (this ISuCrd02Unit unit) => unit.Settings.Get<byte>     ( "su_crd02_auto_lock_off"                        ,0 );

  public static byte      GetDoorSensorType                     (this ISuCrd02Unit unit) => unit.Settings.Get<byte>     ( "su_crd02_door_sensor_type"                     ,0 );
  public static byte      GetExitButtonType                     (this ISuCrd02Unit unit) => unit.Settings.Get<byte>     ( "su_crd02_exit_button_type"                     ,0 );

  public static bool      GetBurglaryDisable                    (this ISuCrd02Unit unit) => unit.Settings.Get<bool>     ( "su_crd02_burglary_disable"                     ,false );
  public static bool      GetStandaloneModeAccessDisable        (this ISuCrd02Unit unit) => unit.Settings.Get<bool>     ( "su_crd02_standalone_mode_access_disable"       ,false );

  /// <summary>
  /// Lock and door times are bytes, so the type limits them to 0 to 255; no unit conversion happens
  /// between settings and DTO.
  /// </summary>
  public static byte      GetLockTime                           (this ISuCrd02Unit unit) => unit.Settings.Get<byte>     ( "su_crd02_lock_time"                            ,0 );
  public static byte      GetDoorTime                           (this ISuCrd02Unit unit) => unit.Settings.Get<byte>     ( "su_crd02_door_time"                            ,0 );

  /// <summary>
  /// Builds a new DTO on every call: five header properties come through su_common_settings, and
  /// fifteen device properties come from flat su_crd02_ keys.
  /// </summary>
  public static RubezhSuCrd02 ToDto (this ISuCrd02Unit unit) =>
    new RubezhSuCrd02
    {
      HardwareType             = unit.GetHardwareType                ( ),
      Serial                   = unit.GetSerial                      ( ),
      Version                  = unit.GetVersion                     ( ),
      Subversion               = unit.GetSubversion                  ( ),
      HardwareFlags            = unit.GetHardwareFlags               ( ),
      Function1                = unit.GetFunction1                   ( ),
      Function2                = unit.GetFunction2                   ( ),
      Function3                = unit.GetFunction3                   ( ),
      Function1RsNumber        = unit.GetFunction1RsprogramNumber    ( ),
      Function2RsNumber        = unit.GetFunction2RsprogramNumber    ( ),
      Function3RsNumber        = unit.GetFunction3RsprogramNumber    ( ),
      IndicationMode           = unit.GetIndicationMode              ( ),
      LockType                 = unit.GetLockType                    ( ),
      AutoLockOff              = unit.GetAutoLockOff                 ( ),
      DoorSensorType           = unit.GetDoorSensorType              ( ),
      ExitButtonType           = unit.GetExitButtonType              ( ),
      BurglaryDisable          = unit.GetBurglaryDisable             ( ),
      StandaloneModeAccessDisable = unit.GetStandaloneModeAccessDisable ( ),
      LockTime                 = unit.GetLockTime                    ( ),
      DoorTime                 = unit.GetDoorTime                    ()
    };
}
