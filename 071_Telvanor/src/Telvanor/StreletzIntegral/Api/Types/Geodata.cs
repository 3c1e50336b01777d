/*
 * Defines an object's geodata record, keyed by the inherited objectGuid, and renders it as text.
 * Only latitude and longitude are required. The other values fall back to their type defaults when
 * missing from JSON, so 0, false or a null TimePoint can mean either a real value or an absent
 * one. The single renderer lists every field on a padded line, and the collection renderer numbers
 * records from #1 and reuses it.
 */
using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

/// <summary>
/// Геоданные объекта
/// </summary>
[Serializable]
public class Geodata : ObjectToken
{
    [JsonPropertyName("latitude")]
    public required double Latitude { get; set; }
    [JsonPropertyName("longitude")]
    public required double Longitude { get; set; }
    [JsonPropertyName("altitude")]
    public double Altitude { get; set; }
    [JsonPropertyName("precision")]
    public double Precision { get; set; }
    /// <summary>
    /// Stays null when absent and then prints as an empty value after its label.
    /// </summary>
    [JsonPropertyName("timePoint")]
    public DateTime? TimePoint { get; set; }
    [JsonPropertyName("gnssOn")]
    public bool GnssOn { get; set; }
    [JsonPropertyName("coordinatesFixed")]
    public bool CoordinatesFixed { get; set; }
    [JsonPropertyName("rate")]
    public double Rate { get; set; }
    [JsonPropertyName("avgSpeed")]
    public double AvgSpeed { get; set; }
    [JsonPropertyName("distance")]
    public double Distance { get; set; }
    [JsonPropertyName("duration")]
    public double Duration { get; set; }
    [JsonPropertyName("localSchemaId")]
    public int LocalSchemaId { get; set; }
    /// <summary>
    /// Kept as a raw integer; no meaning is given to its values here.
    /// </summary>
    [JsonPropertyName("geodataSource")]
    public int GeodataSource { get; set; }
}

public static class GeodataExtensions
{
    public static string ToPrettyString(this Geodata geo)
    {
        // A null record gives a placeholder, so callers can print missing geodata without a check.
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

        // Only an empty, non-null sequence gets here with index 0.
        if (index == 0)
            sb.AppendLine("<empty>");

        return sb.ToString();
    }
}
