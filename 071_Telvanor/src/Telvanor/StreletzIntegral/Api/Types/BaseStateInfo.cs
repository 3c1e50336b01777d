/*
 * Declares the shared info/state pair that the device and logical-object contracts inherit, plus a
 * text renderer for State. The renderer prints the state text, code, CSS colour and GUID, then a
 * Flags block when Flags is present. A null State gives a placeholder.
 */
using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

[Serializable]
public class BaseStateInfo
{
    [JsonPropertyName("info")]
    public Info? Info { get; set; }
    [JsonPropertyName("state")]
    public State? State { get; set; }
}

public static class StateExtensions
{
    public static string ToPrettyString(this State state)
    {
        if (state == null)
            return "<no state>";

        var sb = new System.Text.StringBuilder();

        sb.AppendLine($"State      : {state.ObjectState}");
        sb.AppendLine($"StateCode  : {state.ObjectStateCode}");
        sb.AppendLine($"CssColor   : {state.ObjectStateCssColor}");
        sb.AppendLine($"ObjectGuid : {state.ObjectGuid}");

        if (state.Flags != null)
        {
            var f = state.Flags;
            sb.AppendLine("Flags:");
            // Flag labels are display names that differ from the properties they show: for
            // example, Armed prints DelaysGuardOn and Tamper prints Break.
            sb.AppendLine($"  Armed    : {f.DelaysGuardOn}");
            sb.AppendLine($"  Alarm    : {f.WarningGuard}");
            sb.AppendLine($"  Panic    : {f.WarningPanic}");
            sb.AppendLine($"  Fire     : {f.WarningFire}");
            sb.AppendLine($"  Fault    : {f.DisrepairsDisrepair}");
            sb.AppendLine($"  Tamper   : {f.Break}");
            sb.AppendLine($"  Blocked  : {f.Block}");
        }

        return sb.ToString();
    }
}
