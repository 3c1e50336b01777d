/*
 * Wraps a single identifier code; JSON without code fails to deserialize.
 */
using Brivimex.AccessControl;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Identifier.Dto
{
	public class IdentifierCodeDto
	{
		[JsonProperty(PropertyName = "code", Required = Required.Always)]
		public IdentifierCode Code { get; set; }
	}
}
