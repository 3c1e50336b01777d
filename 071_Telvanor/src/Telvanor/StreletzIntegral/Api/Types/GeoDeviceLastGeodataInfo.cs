/*
 * Identifies a device by connection id and object GUID for a latest-geodata request.
 */
using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

public class GeoDeviceLastGeodataInfo
{
	public required string ConnectionId { get; set; }
	public required Guid ObjectGuid { get; set; }
}
