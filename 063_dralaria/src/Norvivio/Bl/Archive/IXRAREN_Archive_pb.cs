/*
 * Protobuf enums for archive reading: a trait, an endpoint reader priority and a start position,
 * each member tagged with its wire name via OriginalName.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norvivio.Bl.Archive {

  #region Enums
  public enum EArchiveTrait {
    [pbr::OriginalName("AT_RANDOM_RECORDING")] AtRandomRecording = 0,
  }

  /// <summary>
  /// Numbers rise from low to high, so comparing values orders readers by priority.
  /// </summary>
  public enum EEndpointReaderPriority {
    [pbr::OriginalName("ERP_Low")] ErpLow = 0,
    [pbr::OriginalName("ERP_Mid")] ErpMid = 1,
    [pbr::OriginalName("ERP_High")] ErpHigh = 2,
  }

  /// <summary>
  /// Zero is the proto3 default, so an unset start position reads as StartPositionAtKeyFrame.
  /// </summary>
  public enum EStartPosition {
    [pbr::OriginalName("START_POSITION_AT_KEY_FRAME")] StartPositionAtKeyFrame = 0,
    [pbr::OriginalName("START_POSITION_EXACTLY")] StartPositionExactly = 1,
    [pbr::OriginalName("START_POSITION_ONE_FRAME_BACK")] StartPositionOneFrameBack = 2,
    [pbr::OriginalName("START_POSITION_NEAREST_KEY_FRAME")] StartPositionNearestKeyFrame = 3,
    [pbr::OriginalName("START_POSITION_AT_KEY_FRAME_OR_AT_EOS")] StartPositionAtKeyFrameOrAtEos = 4,
  }

  #endregion
}

#endregion Designer generated code
