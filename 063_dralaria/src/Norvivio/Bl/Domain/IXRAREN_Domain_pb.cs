#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norvivio.Bl.Domain {

  #region Enums
  /// <summary>
  /// Values run from 0 to 12 with no gaps; zero is unspecified, so an unset component type names no
  /// component.
  /// </summary>
  public enum EComponentType {
    [pbr::OriginalName("CT_UNSPECIFIED")] CtUnspecified = 0,
    [pbr::OriginalName("CT_RAY")] CtRay = 1,
    [pbr::OriginalName("CT_RELAY")] CtRelay = 2,
    [pbr::OriginalName("CT_SPEAKER")] CtSpeaker = 3,
    [pbr::OriginalName("CT_HOST_SPEAKER")] CtHostSpeaker = 4,
    [pbr::OriginalName("CT_MICROPHONE")] CtMicrophone = 5,
    [pbr::OriginalName("CT_EXPORT_AGENT")] CtExportAgent = 6,
    [pbr::OriginalName("CT_EMAIL_MODULE")] CtEmailModule = 7,
    [pbr::OriginalName("CT_GSM_MODULE")] CtGsmModule = 8,
    [pbr::OriginalName("CT_DETECTOR")] CtDetector = 9,
    [pbr::OriginalName("CT_TEXT_SOURCE")] CtTextSource = 10,
    [pbr::OriginalName("CT_VIDEO_STREAMING")] CtVideoStreaming = 11,
    [pbr::OriginalName("CT_TELEMETRY")] CtTelemetry = 12,
  }

  /// <summary>
  /// StBlock is 0, so a message without this field reads as block storage, not as an unknown type.
  /// </summary>
  public enum EStorageType {
    [pbr::OriginalName("ST_BLOCK")] StBlock = 0,
    [pbr::OriginalName("ST_OBJECT")] StObject = 1,
    [pbr::OriginalName("ST_EMBEDDED")] StEmbedded = 2,
  }

  /// <summary>
  ///*
  /// This enum listing possible file errors.
  /// 
  /// File changes might indicate to files removed or modified.
  /// File changes might be the result of malfunctioning, lack of power supply, bad connection,
  /// and can audit an unauthorized access to files or even hacker ′s attack.
  /// </summary>
  public enum ESystemIntegrityFileError {
    /// <summary>
    /// File not found!
    /// </summary>
    [pbr::OriginalName("SI_FILE_NOT_FOUND")] SiFileNotFound = 0,
    /// <summary>
    /// File modified!
    /// </summary>
    [pbr::OriginalName("SI_FILE_MODIFIED")] SiFileModified = 1,
    /// <summary>
    /// File access forbidden!
    /// </summary>
    [pbr::OriginalName("SI_FILE_FORBIDDEN")] SiFileForbidden = 2,
  }

  /// <summary>
  /// This enum listing possible states of system integrity.
  /// </summary>
  public enum ESystemIntegrityState {
    /// <summary>
    /// System integrity state is unknown.
    /// </summary>
    [pbr::OriginalName("SI_UNKNOWN")] SiUnknown = 0,
    /// <summary>
    /// Signatures had changed. Files tampering!
    /// </summary>
    [pbr::OriginalName("SI_COMPROMISED")] SiCompromised = 1,
    /// <summary>
    /// Files are trusted.
    /// </summary>
    [pbr::OriginalName("SI_TRUSTED")] SiTrusted = 2,
  }

  /// <summary>
  /// Specifies model view modes for objects&apos; browsing.
  /// </summary>
  public enum EViewMode {
    /// <summary>
    /// &apos;Child&apos; object links are not loaded.
    /// </summary>
    [pbr::OriginalName("VIEW_MODE_NO_CHILD_OBJECTS")] ViewModeNoChildObjects = 0,
    /// <summary>
    /// Full resolution.
    /// </summary>
    [pbr::OriginalName("VIEW_MODE_FULL")] ViewModeFull = 1,
  }

  /// <summary>
  /// None is 0, so an unset play mode means neither client nor server playback.
  /// </summary>
  public enum PlayMode {
    [pbr::OriginalName("PLAY_MODE_NONE")] None = 0,
    [pbr::OriginalName("PLAY_MODE_ONCLIENT")] Onclient = 1,
    [pbr::OriginalName("PLAY_MODE_ONSERVER")] Onserver = 2,
  }

  #endregion
}

#endregion Designer generated code
