/*
 * Protobuf enums for the network service: whether a duplicated workplace module is added or
 * replaces the existing one, and the operation kind.
 */
#pragma warning disable 0612, 1591, 8981, 8002, 8073
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.networkservicecore {

  #region Enums
  public enum DublicateWorkplaceModuleAction {
    [pbr::OriginalName("DUBLICATE_WORKPLACE_MODULE_ACTION_ADD")] Add = 0,
    [pbr::OriginalName("DUBLICATE_WORKPLACE_MODULE_ACTION_REPLACE")] Replace = 1,
  }

  /// <summary>
  /// Device is the only member and is 0, so every OperationType value, including an unset one,
  /// reads as Device.
  /// </summary>
  public enum OperationType {
    [pbr::OriginalName("OPERATION_TYPE_DEVICE")] Device = 0,
  }

  #endregion

}

#endregion Designer generated code
