/*
 * Follows the CRD02 pattern for ISuCrd02KUnit: each getter reads one byte from a flat su_crd02k_
 * key in unit.Settings, passing 0 as the default argument. This variant has four functions, each
 * with an rsprogram number, plus an indication mode, and no lock, door or timing settings. ToDto
 * fills the five header fields through the ISuUnit getters in SuHardwarePropertyExtensions, then
 * the nine device fields from this class.
 */
using System;

using dralaria.primitives.poco.interfaces;

using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class SuCrd02KHardwarePropertyExtensions
{
  public static byte      GetFunction1                          (this ISuCrd02KUnit unit) => unit.Settings.Get<byte>     ( "su_crd02k_function1"                           ,0 );
  public static byte      GetFunction2                          (this ISuCrd02KUnit unit) => unit.Settings.Get<byte>     ( "su_crd02k_function2"                           ,0 );
  public static byte      GetFunction3                          (this ISuCrd02KUnit unit) => unit.Settings.Get<byte>     ( "su_crd02k_function3"                           ,0 );
  /// <summary>
  /// Function4 and its rsprogram number appear only in this variant; the su_crd02k_ prefix keeps
  /// these keys distinct from the su_crd02_ keys.
  /// </summary>
  public static byte      GetFunction4                          (this ISuCrd02KUnit unit) => unit.Settings.Get<byte>     ( "su_crd02k_function4"                           ,0 );

  public static byte      GetFunction1RsprogramNumber           (this ISuCrd02KUnit unit) => unit.Settings.Get<byte>     ( "su_crd02k_function1_rsprogram_number"          ,0 );
  public static byte      GetFunction2RsprogramNumber           (this ISuCrd02KUnit unit) => unit.Settings.Get<byte>     ( "su_crd02k_function2_rsprogram_number"          ,0 );
  public static byte      GetFunction3RsprogramNumber           (this ISuCrd02KUnit unit) => unit.Settings.Get<byte>     ( "su_crd02k_function3_rsprogram_number"          ,0 );
  public static byte      GetFunction4RsprogramNumber           (this ISuCrd02KUnit unit) => unit.Settings.Get<byte>     ( "su_crd02k_function4_rsprogram_number"          ,0 );

  public static byte      GetIndicationMode                     (this ISuCrd02KUnit unit) => unit.Settings.Get<byte>     ( "su_crd02k_indication_mode"                     ,0 );

  /// <summary>
  /// Every device property is a byte copied straight from its getter, with no conversion or
  /// validation on the way.
  /// </summary>
  public static RubezhSuCrd02K ToDto (this ISuCrd02KUnit unit) =>
    new RubezhSuCrd02K
    {
      HardwareType             = unit.GetHardwareType                ( ),
      Serial                   = unit.GetSerial                      ( ),
      Version                  = unit.GetVersion                     ( ),
      Subversion               = unit.GetSubversion                  ( ),
      HardwareFlags            = unit.GetHardwareFlags               ( ),
      Function1                = unit.GetFunction1                   ( ),
      Function2                = unit.GetFunction2                   ( ),
      Function3                = unit.GetFunction3                   ( ),
      Function4                = unit.GetFunction4                   ( ),
      Function1RsNumber        = unit.GetFunction1RsprogramNumber    ( ),
      Function2RsNumber        = unit.GetFunction2RsprogramNumber    ( ),
      Function3RsNumber        = unit.GetFunction3RsprogramNumber    ( ),
      Function4RsNumber        = unit.GetFunction4RsprogramNumber    ( ),
      IndicationMode           = unit.GetIndicationMode              ( )
    };
}
