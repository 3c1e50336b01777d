/*
 * Describes a typed feature point on a picture and the box it covers, with x, y, width and height
 * each marked for the range 0 to 1000. The Range attributes take effect only when data-annotation
 * validation is run, and JSON reading does not check them.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace HikSDKWrapper.isapi.models;

public class PicFeaturePoint
{
    [JsonPropertyName("featurePointType")]
    public required FeaturePointType FeaturePointType { get; set; }

    /// <summary>
    /// Being required, it must be assigned in every initializer and be present in incoming JSON, so
    /// the new() default is always replaced.
    /// </summary>
    [JsonPropertyName("coordinatePoint")]
    public required CoordinatePoint CoordinatePoint { get; set; } = new();
}

public class CoordinatePoint
{
    [JsonPropertyName("x")]
    [Range(0, 1000)]
    public int X { get; set; }

    [JsonPropertyName("y")]
    [Range(0, 1000)]
    public int Y { get; set; }

    [JsonPropertyName("width")]
    [Range(0, 1000)]
    public int Width { get; set; }

    [JsonPropertyName("height")]
    [Range(0, 1000)]
    public int Height { get; set; }
}
