using Telvanor.StreletzIntegral.Api.Types;

namespace Telvanor.StreletzIntegral.Api.Types;

public static class GeodataExtensions
{
    /// <summary>
    /// Null prints a placeholder. Every field is written in a fixed order; a null value leaves the
    /// text after the colon empty.
    /// </summary>
    public static string ToPrettyString(this Geodata geo)
    {
        if (geo == null)
            return "<no geodata>";

        var sb = new System.Text.StringBuilder();

        sb.AppendLine($"ObjectGuid     : {geo.ObjectGuid}");
        sb.AppendLine($"Latitude       : {geo.Latitude}");
        sb.AppendLine($"Longitude      : {geo.Longitude}");
        sb.AppendLine($"Altitude       : {geo.Altitude}");
        sb.AppendLine($"Precision      : {geo.Precision}");
        sb.AppendLine($"TimePoint      : {geo.TimePoint}");
        sb.AppendLine($"GNSS On        : {geo.GnssOn}");
        sb.AppendLine($"CoordinatesFix : {geo.CoordinatesFixed}");
        sb.AppendLine($"Rate           : {geo.Rate}");
        sb.AppendLine($"AvgSpeed       : {geo.AvgSpeed}");
        sb.AppendLine($"Distance       : {geo.Distance}");
        sb.AppendLine($"Duration       : {geo.Duration}");
        sb.AppendLine($"LocalSchemaId  : {geo.LocalSchemaId}");
        sb.AppendLine($"GeodataSource  : {geo.GeodataSource}");

        return sb.ToString();
    }
}

public static class GeodataCollectionExtensions
{
    /// <summary>
    /// A null element prints "&lt;no geodata&gt;" under its number instead of throwing. A null
    /// sequence and an empty one give different markers.
    /// </summary>
    public static string ToPrettyString(
        this System.Collections.Generic.IEnumerable<Geodata> items)
    {
        if (items == null)
            return "<no geodata items>";

        var sb = new System.Text.StringBuilder();
        int index = 0;

        foreach (var item in items)
        {
            index++;
            sb.AppendLine($"#{index}");
            sb.Append(item.ToPrettyString());
        }

        if (index == 0)
            sb.AppendLine("<empty>");

        return sb.ToString();
    }
}
