/*
 * Defines a device shape whose title, description and configuration schema are localized, unlike
 * DeviceDto. DeviceSnapshotBaseDto holds the descriptive part. DeviceSnapshotDto adds the name,
 * registration details, endpoint, enabled flag and correlation data, so it serializes the keys of
 * both classes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Data;
using System;
using System.Collections.Generic;
using System.Json.Serialization;
using System.Json.Serialization.ISO8601;

namespace Brivimex.Device.Dto
{
	[Name("device")]
	public class DeviceSnapshotBaseDto
	{
		[JsonProperty(PropertyName = "information"), JsonRequired]
		public DeviceInformationDto Information { get; set; }

		[JsonProperty(PropertyName = "provider_endpoint"), JsonRequired]
		public EndpointSignature ProviderEndpoint { get; set; }

		/// <summary>
		/// The title is a required LocalizedString here, where DeviceDto uses a plain string.
		/// </summary>
		[JsonProperty(PropertyName = "title"), JsonRequired]
		public LocalizedString Title { get; set; }

		[JsonProperty(PropertyName = "description")]
		public LocalizedString Description { get; set; }

		[JsonProperty(PropertyName = "categories")]
		public LocalizedCategoriesSet Categories { get; set; }

		[JsonProperty(PropertyName = "configuration")]
		public JObject Configuration { get; set; }

		/// <summary>
		/// The schema is a LocalizedJObject, while the configuration itself stays a plain JObject.
		/// </summary>
		[JsonProperty(PropertyName = "configuration_schema")]
		public LocalizedJObject ConfigurationSchema { get; set; }

		/// <summary>
		/// Starts as an empty list, so an absent data key does not leave the property null.
		/// </summary>
		[JsonProperty(PropertyName = "data")]
		public List<DataItem> Data { get; set; } = new List<DataItem>();
	}

	[Name("device")]
	public class DeviceSnapshotDto : DeviceSnapshotBaseDto
	{
		[JsonProperty(PropertyName = "name"), JsonRequired]
		public string Name { get; set; }

		[JsonProperty(PropertyName = "registered_at"), JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))]
		public DateTimeOffset RegisteredAt { get; set; }

		[JsonProperty(PropertyName = "registered_by")]
		public EntityNameTitle RegisteredBy { get; set; }

		[JsonProperty(PropertyName = "endpoint"), JsonRequired]
		public EndpointSignature Endpoint { get; set; }

		/// <summary>
		/// Defaults to true when the payload omits the key.
		/// </summary>
		[JsonProperty(PropertyName = "enabled")]
		public bool Enabled { get; set; } = true;

		[JsonProperty(PropertyName = "correlation_data")]
		public JToken CorrelationData { get; set; }
	}
}
