/*
 * Holds an arbitrary JSON value tagged by owner and key; Json.NET rejects input that lacks owner
 * or key, while data may be missing.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JsNull = Newtonsoft.Json.Linq.JValue;

namespace Brivimex.Segment.Service.Storage.Dto
{
	public class CommonDataDto
	{
		[JsonProperty(PropertyName = "owner", Required = Required.Always)]
		public string Owner { get; set; }

		[JsonProperty(PropertyName = "key", Required = Required.Always)]
		public string Key { get; set; }

		[JsonProperty(PropertyName = "data")]
		public JToken Data { get; set; }
	}
}
