/*
 * Formats an analog-values info record as one padded "Label : value" line per property, in a fixed
 * order. A null record yields a placeholder string, so the AnalogValuesObject renderer can print a
 * missing info block without its own check.
 */
using System;

namespace Telvanor.StreletzIntegral.Api.Types;

public static class AnalogValuesInfoExtensions
{
    public static string ToPrettyString(this AnalogValuesInfo info)
    {
        if (info == null)
            return "<no analog info>";

        var sb = new System.Text.StringBuilder();

        sb.AppendLine($"Name        : {info.Name}");
        sb.AppendLine($"Description : {info.Description}");
        sb.AppendLine($"Number      : {info.Number}");
        sb.AppendLine($"Type        : {info.Type}");
        sb.AppendLine($"Subtype     : {info.Subtype}");
        sb.AppendLine($"Icon        : {info.Icon}");
        sb.AppendLine($"ObjectGuid  : {info.ObjectGuid}");
        sb.AppendLine($"Segment     : {info.Segment}");
        sb.AppendLine($"Partition   : {info.Partition}");
        sb.AppendLine($"Device      : {info.Device}");
        sb.AppendLine($"Sensor      : {info.Sensor}");
        sb.AppendLine($"SensorType  : {info.SensorType}");
        sb.AppendLine($"RadioParent : {info.RadioParent}");
        // Any null value prints as nothing after its label, because interpolation renders null as
        // empty text.
        sb.AppendLine($"TypeAnalog1 : {info.TypeAnalog1}");
        sb.AppendLine($"TypeAnalog2 : {info.TypeAnalog2}");
        sb.AppendLine($"TypeAnalog3 : {info.TypeAnalog3}");
        sb.AppendLine($"TypeAnalog4 : {info.TypeAnalog4}");

        return sb.ToString();
    }
}
