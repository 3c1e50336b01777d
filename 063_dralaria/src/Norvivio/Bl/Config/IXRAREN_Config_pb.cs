#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norvivio.Bl.Config {

  #region Enums
  /// <summary>
  /// Specifies known device categories.
  /// </summary>
  public enum EDeviceCategory {
    /// <summary>
    /// Same numbers as Norvivio.Bl.Discovery.EDeviceCategory. The two are separate types, so
    /// converting means a cast, which keeps its meaning only while both lists stay aligned.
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
  /// Specifies file and directory permissions.
  /// </summary>
  public enum EFSPermissions {
    /// <summary>
    /// The numbers follow bits: ReadWrite 3 equals Read 1 | Write 2.
    /// </summary>
    [pbr::OriginalName("NONE")] None = 0,
    /// <summary>
    /// Read.
    /// </summary>
    [pbr::OriginalName("READ")] Read = 1,
    /// <summary>
    /// Write.
    /// </summary>
    [pbr::OriginalName("WRITE")] Write = 2,
    /// <summary>
    /// Read and write.
    /// </summary>
    [pbr::OriginalName("READ_WRITE")] ReadWrite = 3,
  }

  /// <summary>
  /// Specifies file and directory types.
  /// </summary>
  public enum EFileType {
    [pbr::OriginalName("FILE_TYPE_UNSPECIFIED")] FileTypeUnspecified = 0,
    /// <summary>
    /// Regular file.
    /// </summary>
    [pbr::OriginalName("REGULAR_FILE")] RegularFile = 1,
    /// <summary>
    /// Directory.
    /// </summary>
    [pbr::OriginalName("DIRECTORY")] Directory = 2,
    /// <summary>
    /// Block device.
    /// </summary>
    [pbr::OriginalName("BLOCK_DEVICE")] BlockDevice = 3,
  }

  /// <summary>
  /// Specifies the form of presentation of shared records.
  /// </summary>
  public enum ESharedKVRecordView {
    /// <summary>
    /// Full, with a change type specification.
    /// </summary>
    [pbr::OriginalName("ESHKV_FULL")] EshkvFull = 0,
    /// <summary>
    /// Stripped, only values.
    /// </summary>
    [pbr::OriginalName("ESHKV_STRIPPED")] EshkvStripped = 1,
  }

  /// <summary>
  /// Nonzero values are distinct bits, so 1 | 4 = 5 asks for properties plus sub-units. Such sums
  /// have no named member, and VmFull, being 0, cannot be tested as a bit.
  /// </summary>
  public enum EUnitDisplayMode {
    [pbr::OriginalName("VM_FULL")] VmFull = 0,
    [pbr::OriginalName("VM_WITH_PROPERTIES")] VmWithProperties = 1,
    [pbr::OriginalName("VM_WITH_PROPERTY_RANGES")] VmWithPropertyRanges = 2,
    [pbr::OriginalName("VM_WITH_SUB_UNITS")] VmWithSubUnits = 4,
    [pbr::OriginalName("VM_WITH_FACTORY")] VmWithFactory = 8,
  }

  public enum EUnitStatus {
    [pbr::OriginalName("UNIT_STATUS_UNSPECIFIED")] UnitStatusUnspecified = 0,
    [pbr::OriginalName("UNIT_STATUS_ACTIVE")] UnitStatusActive = 1,
    [pbr::OriginalName("UNIT_STATUS_INACTIVE")] UnitStatusInactive = 2,
  }

  /// <summary>
  /// Defines levels of logging.
  /// </summary>
  public enum LogLevel {
    /// <summary>
    /// No log records.
    /// </summary>
    [pbr::OriginalName("LOG_LEVEL_OFF")] Off = 0,
    /// <summary>
    /// Error (fail of action, error).
    /// </summary>
    [pbr::OriginalName("LOG_LEVEL_ERR")] Err = 10,
    /// <summary>
    /// Warnings.
    /// </summary>
    [pbr::OriginalName("LOG_LEVEL_WARNING")] Warning = 20,
    /// <summary>
    /// Common information about operation of the composition.
    /// </summary>
    [pbr::OriginalName("LOG_LEVEL_INFO")] Info = 40,
    /// <summary>
    /// Information (test messages) for debugging the mechanics
    /// of composition operation.
    /// </summary>
    [pbr::OriginalName("LOG_LEVEL_DEBUG")] Debug = 50,
    /// <summary>
    /// Most detailed information about operation of
    /// composition′s components.
    /// </summary>
    [pbr::OriginalName("LOG_LEVEL_TRACE")] Trace = 60,
    /// <summary>
    /// Levels are spaced by number so that a larger value is more verbose, for example Info 40 &lt;
    /// Debug 50 &lt; Trace 60 &lt; Max 100. The type name matches
    /// Microsoft.Extensions.Logging.LogLevel, so a file importing both namespaces must qualify it.
    /// </summary>
    [pbr::OriginalName("LOG_LEVEL_MAX")] Max = 100,
  }

  #endregion
}

#endregion Designer generated code
