/*
 * Access area contract: the inherited object fields plus a required JSON list of GeoPoint
 * vertices.
 */
using System;
using System.Text.Json.Serialization;
using System.Collections.Generic;

namespace Telvanor.StreletzIntegral.Api.Types;

[Serializable]
public class AccessAreaInfo : LogicalObjectInfo
{
    [JsonPropertyName("vertices")]
    public required List<GeoPoint> Vertices { get; set; }
}
