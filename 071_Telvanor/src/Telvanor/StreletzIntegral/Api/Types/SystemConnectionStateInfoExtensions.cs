/*
 * Renders overall connection health as a framed text block: whether all connections are normal,
 * the server and Guardant key states, and the status text.
 */
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

public static class SystemConnectionStateInfoExtensions
{
    public static string ToPrettyString(this SystemConnectionStateInfo info)
    {
        var sb = new System.Text.StringBuilder();

        sb.AppendLine("=============== SYSTEM CONNECTION ===============");
        sb.AppendLine($"All normal : {info.AreAllConnectionsNormal}");
        sb.AppendLine($"Server     : {info.ServerConnectionState}");
        sb.AppendLine($"Guardant   : {info.GuardantKeyState}");
        sb.AppendLine($"Status     : {info.StatusText}");

        return sb.ToString();
    }
}
