/*
 * Describes one access point attached to a territory for JSON, carrying its exit direction,
 * endpoint signature and access point type under snake_case property names.
 */
using Newtonsoft.Json;
using Brivimex.AccessControl;
using Brivimex.AccessPoint;

namespace Brivimex.Segment.Territories.Configuration
{
	public class TerritoryAccessPoint
	{
		[JsonProperty(PropertyName = "exit_direction")]
		public Direction ExitDirection { get; set; }

		[JsonProperty(PropertyName = "signature")]
		public EndpointSignature Signature { get; set; }

		[JsonProperty(PropertyName = "type")]
		public AccessPointType Type { get; set; }
	}
}
