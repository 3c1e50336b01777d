/*
 * Carries the input for registering one device: a required signature plus an optional title,
 * description and correlation data; no name or endpoint is supplied here.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Device.Dto
{
	[Name("device_register")]
	public class DeviceRegisterDto
	{
		[JsonProperty(PropertyName = "signature"), JsonRequired]
		public DeviceSignature Signature { get; set; }

		[JsonProperty(PropertyName = "title")]
		public string Title { get; set; }

		[JsonProperty(PropertyName = "description")]
		public string Description { get; set; }

		[JsonProperty(PropertyName = "correlation_data")]
		public JToken CorrelationData { get; set; }
	}
}
