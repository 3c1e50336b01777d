#nullable disable

using Newtonsoft.Json;

namespace Brivimex.Service.MqttBroker;

/// <summary>
/// Filter for MQTT messages
/// </summary>
public class MqttMessageHeaderFilter
{
		/// <summary>
		/// Message sender
		/// </summary>
		[JsonProperty("sender")]
		public OptionalValue<string> Sender { get; set; }

		/// <summary>
		/// Message destination
		/// </summary>
		[JsonProperty("destination")]
		public OptionalValue<string> Destination { get; set; }

		/// <summary>
		/// Message name
		/// </summary>
		[JsonProperty("name")]
		public OptionalValue<string> Name { get; set; }
}
