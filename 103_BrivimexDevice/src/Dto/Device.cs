/*
 * Declares two JSON shapes of a registered device for Newtonsoft.Json. DeviceDto carries every
 * field of DeviceDigestDto plus the configuration and its schema, which the digest leaves out.
 * Properties marked JsonRequired make deserialization throw when their key is missing or null.
 * Unmarked value types fall back to their defaults instead.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Data;
using System;
using System.Collections.Generic;
using System.Json.Serialization.ISO8601;

namespace Brivimex.Device.Dto
{
	/// <summary>
	/// Both classes carry the same Name value, so that name alone does not tell the digest from the
	/// full device.
	/// </summary>
	[Name("device")]
	public class DeviceDigestDto
	{
		[JsonProperty(PropertyName = "name"), JsonRequired]
		public string Name { get; set; }

		[JsonProperty(PropertyName = "registered_at"), JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))]
		public DateTimeOffset RegisteredAt { get; set; }

		[JsonProperty(PropertyName = "registered_by")]
		public EntityNameTitle RegisteredBy { get; set; }

		[JsonProperty(PropertyName = "information"), JsonRequired]
		public DeviceInformationDto Information { get; set; }

		[JsonProperty(PropertyName = "endpoint"), JsonRequired]
		public EndpointSignature Endpoint { get; set; }

		[JsonProperty(PropertyName = "provider_endpoint"), JsonRequired]
		public EndpointSignature ProviderEndpoint { get; set; }

		[JsonProperty(PropertyName = "title"), JsonRequired]
		public string Title { get; set; }

		[JsonProperty(PropertyName = "description")]
		public string Description { get; set; }

		/// <summary>
		/// Initialized to true, so a payload without an enabled key yields an enabled device rather
		/// than false.
		/// </summary>
		[JsonProperty(PropertyName = "enabled")]
		public bool Enabled { get; set; } = true;

		[JsonProperty(PropertyName = "categories")]
		public LocalizedCategoriesSet Categories { get; set; }

		[JsonProperty(PropertyName = "data")]
		public List<DataItem> Data { get; set; } = new List<DataItem>();

		/// <summary>
		/// Kept as a raw JToken, so any JSON value, whether object, array or scalar, passes through
		/// without a typed model.
		/// </summary>
		[JsonProperty(PropertyName = "correlation_data")]
		public JToken CorrelationData { get; set; }
	}

	[Name("device")]
	public class DeviceDto
	{
		[JsonProperty(PropertyName = "name"), JsonRequired]
		public string Name { get; set; }

		/// <summary>
		/// Uses a custom converter instead of Newtonsoft's default date handling; an absent key
		/// leaves the default DateTimeOffset value.
		/// </summary>
		[JsonProperty(PropertyName = "registered_at"), JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))]
		public DateTimeOffset RegisteredAt { get; set; }

		[JsonProperty(PropertyName = "registered_by")]
		public EntityNameTitle RegisteredBy { get; set; }

		[JsonProperty(PropertyName = "information"), JsonRequired]
		public DeviceInformationDto Information { get; set; }

		[JsonProperty(PropertyName = "endpoint"), JsonRequired]
		public EndpointSignature Endpoint { get; set; }

		[JsonProperty(PropertyName = "provider_endpoint"), JsonRequired]
		public EndpointSignature ProviderEndpoint { get; set; }

		[JsonProperty(PropertyName = "title"), JsonRequired]
		public string Title { get; set; }

		[JsonProperty(PropertyName = "description")]
		public string Description { get; set; }

		[JsonProperty(PropertyName = "enabled")]
		public bool Enabled { get; set; } = true;

		[JsonProperty(PropertyName = "categories")]
		public LocalizedCategoriesSet Categories { get; set; }

		/// <summary>
		/// The configuration and its schema are held as untyped JObject and appear only on this
		/// full shape, not on the digest.
		/// </summary>
		[JsonProperty(PropertyName = "configuration")]
		public JObject Configuration { get; set; }

		[JsonProperty(PropertyName = "configuration_schema")]
		public JObject ConfigurationSchema { get; set; }

		[JsonProperty(PropertyName = "data")]
		public List<DataItem> Data { get; set; } = new List<DataItem>();

		[JsonProperty(PropertyName = "correlation_data")]
		public JToken CorrelationData { get; set; }
	}
}
