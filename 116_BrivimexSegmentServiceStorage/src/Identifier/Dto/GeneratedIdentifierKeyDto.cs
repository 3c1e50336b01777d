/*
 * Wraps one generated identifier key, serialized as the required identifier_key property.
 */
using Brivimex.AccessControl;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Identifier.Dto
{
	public class GeneratedIdentifierKeyDto
	{
		[JsonProperty(PropertyName = "identifier_key", Required = Required.Always)]
		public IdentifierKey Key { get; set; }
	}
}
