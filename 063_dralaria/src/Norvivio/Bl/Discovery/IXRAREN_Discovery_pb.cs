#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norvivio.Bl.Discovery {

  #region Enums
  /// <summary>
  /// Specifies known device categories.
  /// </summary>
  public enum EDeviceCategory {
    /// <summary>
    /// Zero is unspecified, so an unset category carries no device kind. These numbers match
    /// Norvivio.Bl.Config.EDeviceCategory, but the types are distinct; moving a value between them
    /// needs a cast, which stays correct only while both lists keep the same numbers.
    /// </summary>
    [pbr::OriginalName("DEVICE_CATEGORY_UNSPECIFIED")] DeviceCategoryUnspecified = 0,
    /// <summary>
    /// IP device.
    /// </summary>
    [pbr::OriginalName("IP_DEVICE")] IpDevice = 1,
    /// <summary>
    /// An IP device with storage. For example, an acquisition station (IP hub).
    /// </summary>
    [pbr::OriginalName("IP_DEVICE_WITH_STORAGE")] IpDeviceWithStorage = 2,
    /// <summary>
    /// Virtual device of the "Text event" type.
    /// </summary>
    [pbr::OriginalName("TEXT_EVENT_DEVICE")] TextEventDevice = 3,
    /// <summary>
    /// Virtual device of the "IXRAREN" type.
    /// </summary>
    [pbr::OriginalName("IXRAREN_DEVICE")] IxrarenDevice = 4,
  }

  /// <summary>
  /// Defines discovery process stages.
  /// </summary>
  public enum EProgressState {
    /// <summary>
    /// Request has not been executed yet.
    /// </summary>
    [pbr::OriginalName("PROGRESS_STATE_NEVER_RAN")] ProgressStateNeverRan = 0,
    /// <summary>
    /// Don't remove the response until the discovery process has been completed.
    /// Even if the device is discovered, the response can give more information about devices.
    /// </summary>
    [pbr::OriginalName("PROGRESS_STATE_RUNNING")] ProgressStateRunning = 1,
    /// <summary>
    /// Discovery process has been completed.
    /// </summary>
    [pbr::OriginalName("PROGRESS_STATE_COMPLETED")] ProgressStateCompleted = 2,
    /// <summary>
    /// Discovery process has been canceled.
    /// </summary>
    [pbr::OriginalName("PROGRESS_STATE_INTERRUPTED")] ProgressStateInterrupted = 3,
  }

  /// <summary>
  /// Defines extent of support.
  /// </summary>
  public enum ESupportMode {
    /// <summary>
    /// No support.
    /// </summary>
    [pbr::OriginalName("UNSUPPORTED")] Unsupported = 0,
    /// <summary>
    /// Partial support (encoder and camera).
    /// </summary>
    [pbr::OriginalName("PARTIAL_SUPPORT")] PartialSupport = 1,
    /// <summary>
    /// Full support.
    /// </summary>
    [pbr::OriginalName("FULL_SUPPORT")] FullSupport = 2,
  }

  #endregion
}

#endregion Designer generated code
