/*
 * Reads the settings of an ISuSk01Unit, which has two reader channels with the same eight settings
 * each, plus one unit-wide full TM code byte. Keys follow the su_sk01_rdr1_ and su_sk01_rdr2_
 * patterns, and each getter makes one typed lookup in unit.Settings with 0 or false as the default
 * argument. ToDto fills the five common header fields, then builds two nested
 * RubezhSuSk01.RubezhSk01 objects, one per reader, and finally sets FullTmCode.
 */
using System;

using dralaria.primitives.poco.interfaces;

using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class SuSk01HardwarePropertyExtensions
{
  /// <summary>
  /// Reader 1 getters: the byte values (type, mode, arm/disarm device, lock time and door time)
  /// pass 0 as the default argument, and the three flags pass false.
  /// </summary>
  public static byte      GetRdr1Type                 (this ISuSk01Unit unit) => unit.Settings.Get<byte>    ( "su_sk01_rdr1_type"                       ,0 );
  public static byte      GetRdr1Mode                 (this ISuSk01Unit unit) => unit.Settings.Get<byte>    ( "su_sk01_rdr1_mode"                       ,0 );
  /// <summary>
  /// The standalone PIN code, owner zone and invert owner zone flags are stored under separate
  /// keys, and nothing here couples them, so InvertOwnerZone can be true while OwnerZone is false.
  /// </summary>
  public static bool      GetRdr1StandaloneModePinCode(this ISuSk01Unit unit) => unit.Settings.Get<bool>    ( "su_sk01_rdr1_standalone_mode_pin_code"   ,false );
  public static byte      GetRdr1ArmDisarmDevice      (this ISuSk01Unit unit) => unit.Settings.Get<byte>    ( "su_sk01_rdr1_arm_disarm_device"          ,0 );
  public static bool      GetRdr1OwnerZone            (this ISuSk01Unit unit) => unit.Settings.Get<bool>    ( "su_sk01_rdr1_owner_zone"                 ,false );
  public static bool      GetRdr1InvertOwnerZone      (this ISuSk01Unit unit) => unit.Settings.Get<bool>    ( "su_sk01_rdr1_invert_owner_zone"          ,false );
  /// <summary>
  /// Lock and door times are single bytes, so the type limits them to 0 to 255.
  /// </summary>
  public static byte      GetRdr1LockTime             (this ISuSk01Unit unit) => unit.Settings.Get<byte>    ( "su_sk01_rdr1_lock_time"                  ,0 );
  public static byte      GetRdr1DoorTime             (this ISuSk01Unit unit) => unit.Settings.Get<byte>    ( "su_sk01_rdr1_door_time"                  ,0 );

  /// <summary>
  /// Reader 2 getters mirror reader 1 and differ only in the rdr2 key segment; a new per-reader
  /// setting needs a getter in both blocks and a line in both nested initializers of ToDto.
  /// </summary>
  public static byte      GetRdr2Type                 (this ISuSk01Unit unit) => unit.Settings.Get<byte>    ( "su_sk01_rdr2_type"                       ,0 );
  public static byte      GetRdr2Mode                 (this ISuSk01Unit unit) => unit.Settings.Get<byte>    ( "su_sk01_rdr2_mode"                       ,0 );
  public static bool      GetRdr2StandaloneModePinCode(this ISuSk01Unit unit) => unit.Settings.Get<bool>    ( "su_sk01_rdr2_standalone_mode_pin_code"   ,false );
  public static byte      GetRdr2ArmDisarmDevice      (this ISuSk01Unit unit) => unit.Settings.Get<byte>    ( "su_sk01_rdr2_arm_disarm_device"          ,0 );
  public static bool      GetRdr2OwnerZone            (this ISuSk01Unit unit) => unit.Settings.Get<bool>    ( "su_sk01_rdr2_owner_zone"                 ,false );
  public static bool      GetRdr2InvertOwnerZone      (this ISuSk01Unit unit) => unit.Settings.Get<bool>    ( "su_sk01_rdr2_invert_owner_zone"          ,false );
  public static byte      GetRdr2LockTime             (this ISuSk01Unit unit) => unit.Settings.Get<byte>    ( "su_sk01_rdr2_lock_time"                  ,0 );
  public static byte      GetRdr2DoorTime             (this ISuSk01Unit unit) => unit.Settings.Get<byte>    ( "su_sk01_rdr2_door_time"                  ,0 );

  /// <summary>
  /// The full TM code applies to the whole unit rather than to one reader, so ToDto sets it outside
  /// the two nested reader objects.
  /// </summary>
  public static byte      GetFullTmCode               (this ISuSk01Unit unit) => unit.Settings.Get<byte>    ( "su_sk01_full_tm_code"                    ,0 );

  /// <summary>
  /// Both readers use the same nested type with matching field types, so if the Rdr1 and Rdr2
  /// getters were swapped in an initializer, the code would still compile and the channels would be
  /// crossed.
  /// </summary>
  public static RubezhSuSk01 ToDto (this ISuSk01Unit unit) =>
    new RubezhSuSk01
    {
      HardwareType   = unit.GetHardwareType  (),
      Serial         = unit.GetSerial        (),
      Version        = unit.GetVersion       (),
      Subversion     = unit.GetSubversion    (),
      HardwareFlags  = unit.GetHardwareFlags (),
      Reader1        = new RubezhSuSk01.RubezhSk01
                       {
                         Type                   = unit.GetRdr1Type                  (),
                         Mode                   = unit.GetRdr1Mode                  (),
                         StandaloneModePinCode  = unit.GetRdr1StandaloneModePinCode (),
                         ArmDisarmDevice        = unit.GetRdr1ArmDisarmDevice       (),
                         OwnerZone              = unit.GetRdr1OwnerZone             (),
                         InvertOwnerZone        = unit.GetRdr1InvertOwnerZone       (),
                         LockTime               = unit.GetRdr1LockTime              (),
                         DoorTime               = unit.GetRdr1DoorTime              ()
                       },
      Reader2        = new RubezhSuSk01.RubezhSk01
                       {
                         Type                   = unit.GetRdr2Type                  (),
                         Mode                   = unit.GetRdr2Mode                  (),
                         StandaloneModePinCode  = unit.GetRdr2StandaloneModePinCode (),
                         ArmDisarmDevice        = unit.GetRdr2ArmDisarmDevice       (),
                         OwnerZone              = unit.GetRdr2OwnerZone             (),
                         InvertOwnerZone        = unit.GetRdr2InvertOwnerZone       (),
                         LockTime               = unit.GetRdr2LockTime              (),
                         DoorTime               = unit.GetRdr2DoorTime              ()
                       },
      FullTmCode     = unit.GetFullTmCode    ()
    };
}
