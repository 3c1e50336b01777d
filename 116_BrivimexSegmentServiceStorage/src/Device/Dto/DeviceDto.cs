/*
 * The stored device record returned by the get, query, delete and unregister commands. Required
 * members make Newtonsoft throw on payloads that lack them, while optional ones keep their
 * defaults.
 */
namespace Brivimex.Segment.Service.Storage.Device.Dto;

using global::System;
using global::System.Collections.Generic;
using global::System.Json.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex;
using Brivimex.Data;
using Brivimex.Device.Dto;
using Brivimex.Segment.Service.Storage.Node.Dto;

public class DeviceDto
{
    [JsonProperty(PropertyName = "id"), JsonRequired]
    public string Id { get; set; }

    [JsonProperty(PropertyName = "name"), JsonRequired]
    public string Name { get; set; }

    /// <summary>
    /// Not required, so a payload without "registered_at" leaves the default DateTimeOffset value.
    /// The value goes through the named converter instead of Newtonsoft's default date handling.
    /// </summary>
    [JsonProperty(PropertyName = "registered_at")]
    [JsonConverter(typeof(global::System.Json.Serialization.ISO8601.DateTimeOffsetWithMillisecondsConverter))]
    public DateTimeOffset RegisteredAt { get; set; }

    [JsonProperty(PropertyName = "registered_by")]
    public EntityNameTitle RegisteredBy { get; set; }

    [JsonProperty(PropertyName = "information"), JsonRequired]
    public DeviceInformationDto Information { get; set; }

    [JsonProperty(PropertyName = "endpoint"), JsonRequired]
    public EndpointSignature Endpoint { get; set; }

    /// <summary>
    /// Required alongside Endpoint, so a device always deserializes with both its own endpoint and
    /// its provider's.
    /// </summary>
    [JsonProperty(PropertyName = "provider_endpoint"), JsonRequired]
    public EndpointSignature ProviderEndpoint { get; set; }

    /// <summary>
    /// A plain string here, whereas DeviceWithLocalizationsDto carries a LocalizedString.
    /// </summary>
    [JsonProperty(PropertyName = "title"), JsonRequired]
    public string Title { get; set; }

    [JsonProperty(PropertyName = "description")]
    public string Description { get; set; }

    [JsonProperty(PropertyName = "categories")]
    public LocalizedCategoriesSet Categories { get; set; }

    /// <summary>
    /// When "enabled" is missing, the initializer leaves the device enabled.
    /// </summary>
    [JsonProperty( PropertyName = "enabled" )]
    public bool Enabled { get; set; } = true;

    /// <summary>
    /// A JToken accepts any JSON value, whether object, array or scalar.
    /// </summary>
    [JsonProperty( PropertyName = "correlation_data" )]
    public JToken CorrelationData { get; set; }

    /// <summary>
    /// A JObject, so only a JSON object fits here.
    /// </summary>
    [JsonProperty(PropertyName = "configuration")]
    public JObject Configuration { get; set; }

    [JsonProperty( PropertyName = "configuration_schema" )]
    public JObject ConfigurationSchema { get; set; }

    /// <summary>
    /// Starts as an empty list, so a payload without "data" gives an empty collection instead of
    /// null.
    /// </summary>
    [JsonProperty( PropertyName = "data" )]
    public List<DataItem> Data { get; set; } = new List<DataItem>();

    /// <summary>
    /// Optional, so a device without node information deserializes with Node null.
    /// </summary>
    [JsonProperty(PropertyName = "node")]
    public NodeDigestDto Node { get; set; }
}
