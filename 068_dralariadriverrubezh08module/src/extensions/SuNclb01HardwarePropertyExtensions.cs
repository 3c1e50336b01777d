/*
 * Reads four byte settings of an ISuNclb01Unit (frame size, e-mem block, lb version and frame
 * half) from flat su_nclb01_ keys. ToDto builds a RubezhSuNclb01 from them plus the five common
 * header fields.
 */
using System;

using dralaria.primitives.poco.interfaces;

using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class SuNclb01HardwarePropertyExtensions
{
  /// <summary>
  /// All four pass 0 as the default argument, and nothing here relates FrameSize to FrameHalf, so
  /// any pair of stored values is copied as it is.
  /// </summary>
  public static byte      GetFrameSize      (this ISuNclb01Unit unit) => unit.Settings.Get<byte>     ( "su_nclb01_frame_size"    ,0 );
  public static byte      GetEMemBlock      (this ISuNclb01Unit unit) => unit.Settings.Get<byte>     ( "su_nclb01_e_mem_block"   ,0 );
  public static byte      GetLbVersion      (this ISuNclb01Unit unit) => unit.Settings.Get<byte>     ( "su_nclb01_lb_version"    ,0 );
  public static byte      GetFrameHalf      (this ISuNclb01Unit unit) => unit.Settings.Get<byte>     ( "su_nclb01_frame_half"    ,0 );

  /// <summary>
  /// Each getter runs once per call; the header values come through the nested su_common_settings
  /// object.
  /// </summary>
  public static RubezhSuNclb01 ToDto (this ISuNclb01Unit unit) =>
    new RubezhSuNclb01
    {
      HardwareType   = unit.GetHardwareType ( ),
      Serial         = unit.GetSerial       ( ),
      Version        = unit.GetVersion      ( ),
      Subversion     = unit.GetSubversion   ( ),
      HardwareFlags  = unit.GetHardwareFlags( ),
      FrameSize      = unit.GetFrameSize    ( ),
      EMemBlock      = unit.GetEMemBlock    ( ),
      LbVersion      = unit.GetLbVersion    ( ),
      FrameHalf      = unit.GetFrameHalf    ()
    };
}
