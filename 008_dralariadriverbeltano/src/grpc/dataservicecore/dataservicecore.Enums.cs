/*
 * Protobuf enums for the data service: the context a conflict analysis runs in (group, employee or
 * vehicle) and the outcome of a temperature and mask check.
 */
#pragma warning disable 0612, 1591, 8981, 8002, 8073
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.dataservicecore {

  #region Enums
  public enum ConflictAnaliysisContextType {
    [pbr::OriginalName("CONFLICT_ANALIYSIS_CONTEXT_TYPE_GROUP")] Group = 0,
    [pbr::OriginalName("CONFLICT_ANALIYSIS_CONTEXT_TYPE_EMPLOYEE")] Employee = 1,
    [pbr::OriginalName("CONFLICT_ANALIYSIS_CONTEXT_TYPE_VEHICLE")] Vehicle = 2,
  }

  /// <summary>
  /// These proto names have no prefix, so JSON text uses names such as TemperatureAbnormal, not
  /// upper-case prefixed ones; NotRequired is the unset default.
  /// </summary>
  public enum TemperatureCheckState {
    [pbr::OriginalName("NotRequired")] NotRequired = 0,
    [pbr::OriginalName("TemperatureSuccess")] TemperatureSuccess = 1,
    [pbr::OriginalName("TemperatureAbnormal")] TemperatureAbnormal = 2,
    [pbr::OriginalName("MaskNotDetected")] MaskNotDetected = 3,
  }

  #endregion

}

#endregion Designer generated code
