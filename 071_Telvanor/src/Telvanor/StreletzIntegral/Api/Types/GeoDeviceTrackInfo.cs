/*
 * Track request for one device: span type, start and end times as strings, an is_till_the_end
 * flag, the device GUID as text and the connection id.
 */
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

public class GeoDeviceTrackInfo
{
	[JsonPropertyName("timeSpanType")]
	public required TimeSpanTypeEnum TimeSpanType { get; set; }
	[JsonPropertyName("is_till_the_end")]
	public required bool IsTillTheEnd { get; set; }
	[JsonPropertyName("time_from")]
	public required string TimeFrom { get; set; }
	[JsonPropertyName("time_till")]
	public required string TimeTill { get; set; }
	[JsonPropertyName("device_guid")]
	public required string DeviceGuid { get; set; }
	public required string ConnectionId { get; set; }
}
