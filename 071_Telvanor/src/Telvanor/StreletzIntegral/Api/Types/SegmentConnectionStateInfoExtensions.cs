/*
 * Renders a segment connection's GUID, its started flag and two error indicators as a framed text
 * block.
 */
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

public static class SegmentConnectionStateInfoExtensions
{
    public static string ToPrettyString(this SegmentConnectionStateInfo info)
    {
        var sb = new System.Text.StringBuilder();

        sb.AppendLine("============== SEGMENT CONNECTION ==============");
        sb.AppendLine($"ObjectGuid : {info.ObjectGuid}");
        sb.AppendLine($"Started    : {info.IsStarted}");
        sb.AppendLine($"HW Error   : {info.HardwareServerError}");
        sb.AppendLine($"Dev Conn   : {info.DeviceConnectionError}");

        // The Error line appears only when ErrorMessage is neither null nor empty.
        if (!string.IsNullOrEmpty(info.ErrorMessage))
        {
            sb.AppendLine($"Error      : {info.ErrorMessage}");
        }

        return sb.ToString();
    }
}
