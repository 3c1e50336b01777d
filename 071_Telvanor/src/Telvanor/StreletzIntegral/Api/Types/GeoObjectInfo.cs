/*
 * Geographic object whose vertices are raw double arrays, not GeoPoint objects, plus its required
 * Info.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

[Serializable]
public class GeoObjectInfo
{
	[JsonPropertyName("vertices")]
	public required List<double[]> Vertices { get; set; }
	[JsonPropertyName("info")]
	public required Info Info { get; set; }
}
