/*
 * Supplies the header fields shared by the SU units; the ToDto methods of the sibling classes call
 * these getters for HardwareType through HardwareFlags. The values live in a nested settings
 * object stored under su_common_settings, so each getter first fetches that object and then reads
 * its own key.
 */
using System;

using dralaria.primitives.poco.interfaces;

using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class SuHardwarePropertyExtensions
{
  /// <summary>
  /// Unlike the scalar reads, this call passes no default argument; each header getter calls it
  /// again, so one ToDto looks up the nested object five times.
  /// </summary>
  public static ISettings GetCommonSettings (this ISuUnit unit) => unit.Settings.Get<ISettings>("su_common_settings");
  public static byte      GetHardwareType   (this ISuUnit unit) => unit.GetCommonSettings().Get<byte>    ( "hardware_type"      ,0 );
  /// <summary>
  /// Serial is the only 16-bit header value; the other four are bytes.
  /// </summary>
  public static ushort    GetSerial         (this ISuUnit unit) => unit.GetCommonSettings().Get<ushort>  ( "serial"             ,0 );
  public static byte      GetVersion        (this ISuUnit unit) => unit.GetCommonSettings().Get<byte>    ( "version"            ,0 );
  public static byte      GetSubversion     (this ISuUnit unit) => unit.GetCommonSettings().Get<byte>    ( "subversion"         ,0 );
  public static byte      GetHardwareFlags  (this ISuUnit unit) => unit.GetCommonSettings().Get<byte>    ( "hardware_flags"     ,0 );

  public static RubezhSu ToDto (this ISuUnit unit) =>
    new RubezhSu
    {
      HardwareType   = unit.GetHardwareType  (),
      Serial         = unit.GetSerial        (),
      Version        = unit.GetVersion       (),
      Subversion     = unit.GetSubversion    (),
      HardwareFlags  = unit.GetHardwareFlags ()
    };
}
