/*
 * The device shape used by the registered, unregistered and modified events. It matches DeviceDto
 * except that title and description are LocalizedString, and it has no configuration,
 * configuration schema or node.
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

/// <summary>
/// Event consumers get every localization of the text, not the single strings held by DeviceDto.
/// </summary>
public class DeviceWithLocalizationsDto
{
    [JsonProperty(PropertyName = "id"), JsonRequired]
    public string Id { get; set; }

    [JsonProperty(PropertyName = "name"), JsonRequired]
    public string Name { get; set; }

    [JsonProperty(PropertyName = "registered_at")]
    [JsonConverter(typeof(global::System.Json.Serialization.ISO8601.DateTimeOffsetWithMillisecondsConverter))]
    public DateTimeOffset RegisteredAt { get; set; }

    [JsonProperty(PropertyName = "registered_by")]
    public EntityNameTitle RegisteredBy { get; set; }

    [JsonProperty(PropertyName = "information"), JsonRequired]
    public DeviceInformationDto Information { get; set; }

    [JsonProperty(PropertyName = "endpoint"), JsonRequired]
    public EndpointSignature Endpoint { get; set; }

    [JsonProperty(PropertyName = "provider_endpoint"), JsonRequired]
    public EndpointSignature ProviderEndpoint { get; set; }

    /// <summary>
    /// Required like DeviceDto.Title, but holding localized values instead of one string.
    /// </summary>
    [JsonProperty(PropertyName = "title"), JsonRequired]
    public LocalizedString Title { get; set; }

    /// <summary>
    /// Optional, so a missing "description" leaves null.
    /// </summary>
    [JsonProperty(PropertyName = "description")]
    public LocalizedString Description { get; set; }

    [JsonProperty(PropertyName = "categories")]
    public LocalizedCategoriesSet Categories { get; set; }

    /// <summary>
    /// Defaults to true when the event payload omits "enabled".
    /// </summary>
    [JsonProperty(PropertyName = "enabled") ]
    public bool Enabled { get; set; } = true;

    [JsonProperty(PropertyName = "correlation_data")]
    public JToken CorrelationData { get; set; }

    /// <summary>
    /// Starts as an empty list, so an absent "data" never leaves it null.
    /// </summary>
    [JsonProperty(PropertyName = "data" )]
    public List<DataItem> Data { get; set; } = new List<DataItem>();
}
