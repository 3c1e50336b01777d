/*
 * Protobuf enum of alert priorities, tagged with their wire names.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norvivio.Bl.Events {

  #region Enums
  public enum EAlertPriority {
    /// <summary>
    /// Zero means no priority was set; the rest run from ApMinimum at 1 to ApMaximum at 5, so
    /// numeric comparison follows priority.
    /// </summary>
    [pbr::OriginalName("ALERT_PRIORITY_UNSPECIFIED")] AlertPriorityUnspecified = 0,
    [pbr::OriginalName("AP_MINIMUM")] ApMinimum = 1,
    [pbr::OriginalName("AP_LOW")] ApLow = 2,
    [pbr::OriginalName("AP_MEDIUM")] ApMedium = 3,
    [pbr::OriginalName("AP_HIGH")] ApHigh = 4,
    [pbr::OriginalName("AP_MAXIMUM")] ApMaximum = 5,
  }

  #endregion
}

#endregion Designer generated code
