/*
 * Text renderers for schema devices. A single device prints its name, description, number, X/Y/Z
 * coordinates and GUID, or a placeholder when null. A sequence prints each device under a 1-based
 * "#n" header, "<empty>" when it has none and a placeholder when it is null.
 */
using System.Collections.Generic;
using System.Text;

namespace Telvanor.StreletzIntegral.Api.Types;

public static class SchemaDeviceInfoExtensions
{
    public static string ToPrettyString(this SchemaDeviceInfo dev)
    {
        if (dev == null)
            return "<no schema device>";

        var sb = new System.Text.StringBuilder();

        sb.AppendLine($"Name       : {dev.Name}");
        sb.AppendLine($"Description: {dev.Description}");
        sb.AppendLine($"Number     : {dev.Number}");
        // All three coordinates share one line, for example "Coords     : X=10, Y=5, Z=0".
        sb.AppendLine($"Coords     : X={dev.X}, Y={dev.Y}, Z={dev.Z}");
        sb.AppendLine($"ObjectGuid : {dev.ObjectGuid}");

        return sb.ToString();
    }
}

public static class SchemaDeviceInfoCollectionExtensions
{
    public static string ToPrettyString(
        this System.Collections.Generic.IEnumerable<SchemaDeviceInfo> items)
    {
        if (items == null)
            return "<no schema devices>";

        var sb = new System.Text.StringBuilder();
        int index = 0;

        foreach (var dev in items)
        {
            index++;
            sb.AppendLine($"#{index}");
            sb.Append(dev.ToPrettyString());
        }

        if (index == 0)
            sb.AppendLine("<empty>");

        return sb.ToString();
    }
}
