/*
 * Reads the four train type bytes of an ISuNcTrain01Unit from flat su_nctrain01_ keys, passing 0
 * as the default argument. ToDto copies them into a RubezhSuNcTrain01 after the five common header
 * fields.
 */
using System;

using dralaria.primitives.poco.interfaces;

using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class SuNcTrain01HardwarePropertyExtensions
{
  public static byte      GetTrain1Type (this ISuNcTrain01Unit unit) => unit.Settings.Get<byte>    ( "su_nctrain01_train1_type"    ,0 );
  public static byte      GetTrain2Type (this ISuNcTrain01Unit unit) => unit.Settings.Get<byte>    ( "su_nctrain01_train2_type"    ,0 );
  public static byte      GetTrain3Type (this ISuNcTrain01Unit unit) => unit.Settings.Get<byte>    ( "su_nctrain01_train3_type"    ,0 );
  public static byte      GetTrain4Type (this ISuNcTrain01Unit unit) => unit.Settings.Get<byte>    ( "su_nctrain01_train4_type"    ,0 );

  /// <summary>
  /// Each train slot maps to one key by its digit; for example, Train3Type comes from
  /// su_nctrain01_train3_type. The header fields come through su_common_settings.
  /// </summary>
  public static RubezhSuNcTrain01 ToDto (this ISuNcTrain01Unit unit) =>
    new RubezhSuNcTrain01
    {
      HardwareType  = unit.GetHardwareType  (),
      Serial        = unit.GetSerial        (),
      Version       = unit.GetVersion       (),
      Subversion    = unit.GetSubversion    (),
      HardwareFlags = unit.GetHardwareFlags (),
      Train1Type    = unit.GetTrain1Type    (),
      Train2Type    = unit.GetTrain2Type    (),
      Train3Type    = unit.GetTrain3Type    (),
      Train4Type    = unit.GetTrain4Type    ()
    };
}
