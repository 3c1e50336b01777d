/*
 * Protobuf enum giving the result of a domain operation in the cloud namespace.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norvivio.Bl.Cloud {

  #region Enums
  public enum EDomainOperationResult {
    /// <summary>
    /// Success is zero, so an unset result field reads as DrOk rather than as an error.
    /// </summary>
    [pbr::OriginalName("DR_OK")] DrOk = 0,
    [pbr::OriginalName("DR_ALREADY")] DrAlready = 1,
    [pbr::OriginalName("DR_INTERNAL_ERROR")] DrInternalError = 2,
    [pbr::OriginalName("DR_CLOUD_ERROR")] DrCloudError = 3,
  }

  #endregion
}

#endregion Designer generated code
