/*
 * Wraps one required name under the JSON property "name".
 */
using Newtonsoft.Json;

namespace Brivimex
{
	public class EntityName
	{
		[JsonProperty(PropertyName = "name")]
		[JsonRequired]
		public string Name { get; set; }

	}
}
