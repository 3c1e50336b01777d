/*
 * Deserializes one zone from JSON whose keys match the property names exactly. It carries the
 * zone's partition, index, number, description and MAC string, and reads the error code, zone type
 * and device type as enum values.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.honeywell.module.consts;

public record HoneywellZone(
		[property: JsonPropertyName("StrMac")] string StrMac,
		[property: JsonPropertyName("ErrCode")] VistaCalErrorCode ErrCode,
		[property: JsonPropertyName("PartitionNo")] int PartitionNo,
		[property: JsonPropertyName("ZoneIndex")] int ZoneIndex,
		[property: JsonPropertyName("ZoneNo")] int ZoneNo,
		[property: JsonPropertyName("ZoneType")] VistaZoneType ZoneType,
		[property: JsonPropertyName("ZoneDeviceType")] VistaDeviceType ZoneDeviceType,
		[property: JsonPropertyName("Description")] string Description
	);
