/*
 * One required latitude/longitude pair read from JSON, used as the vertex type of access areas.
 */
using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

[Serializable]
public class GeoPoint
{
    [JsonPropertyName("latitude")]
    public required double Latitude { get; set; }
    [JsonPropertyName("longitude")]
    public required double Longitude { get; set; }
}
