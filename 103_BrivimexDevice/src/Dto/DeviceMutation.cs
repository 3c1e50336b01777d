/*
 * Lists the device fields a modify request may carry, each wrapped in OptionalValue instead of the
 * plain type used in DeviceDto; the named variant adds a required name key.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Device.Dto
{
	[Name("device_mutation")]
	public class DeviceMutationDto
	{
		[JsonProperty(PropertyName = "title")]
		public OptionalValue<string> Title { get; set; }

		[JsonProperty(PropertyName = "description")]
		public OptionalValue<string> Description { get; set; }

		[JsonProperty(PropertyName = "enabled")]
		public OptionalValue<bool> Enabled { get; set; }

		[JsonProperty(PropertyName = "correlation_data")]
		public OptionalValue<JToken> CorrelationData { get; set; }

		/// <summary>
		/// The configuration can be carried here, while configuration_schema has no counterpart in
		/// the mutation.
		/// </summary>
		[JsonProperty(PropertyName = "configuration")]
		public OptionalValue<JObject> Configuration { get; set; }
	}

	[Name("device_mutation")]
	public class DeviceNamedMutationDto : DeviceMutationDto
	{
		[JsonProperty(PropertyName = "name"), JsonRequired]
		public string Name { get; set; }
	}
}
