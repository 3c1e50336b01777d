#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norvivio.Bl.Bookmarks {

  #region Enums
  /// <summary>
  /// Generic access levels that can be applied to various types of content.
  /// </summary>
  public enum EAccess {
    /// <summary>
    /// Content accessible to anybody.
    /// </summary>
    [pbr::OriginalName("PUBLIC")] Public = 0,
    /// <summary>
    /// The access is restricted ot the owner and privileged users only.
    /// </summary>
    [pbr::OriginalName("CONFIDENTIAL")] Confidential = 1,
  }

  public enum EAreaType {
    [pbr::OriginalName("AREA_TYPE_UNSPECIFIED")] AreaTypeUnspecified = 0,
    [pbr::OriginalName("AREA_OF_INTEREST")] AreaOfInterest = 1,
    [pbr::OriginalName("PRIVACY_MASK")] PrivacyMask = 2,
  }

  /// <summary>
  /// An unset field reads as not protected.
  /// </summary>
  public enum EProtection {
    [pbr::OriginalName("NOT_PROTECTED")] NotProtected = 0,
    [pbr::OriginalName("PROTECTED")] Protected = 1,
  }

  /// <summary>
  /// Zero is PsInProgress, so an unset status reads as still in progress, not failed or expired.
  /// </summary>
  public enum EProtectionStatus {
    [pbr::OriginalName("PS_IN_PROGRESS")] PsInProgress = 0,
    [pbr::OriginalName("PS_EXPIRED")] PsExpired = 1,
    [pbr::OriginalName("PS_PROTECTED")] PsProtected = 2,
    [pbr::OriginalName("PS_FAILED")] PsFailed = 3,
  }

  #endregion
}

#endregion Designer generated code
