/*
 * The input for one device registration: signature and provider endpoint are required, while
 * title, description and correlation data are optional.
 */
namespace Brivimex.Segment.Service.Storage.Device.Dto;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class DevicesRegisterDto
{
    [JsonProperty( PropertyName = "signature" ), JsonRequired]
    public DeviceSignature Signature { get; set; }

    [JsonProperty( PropertyName = "provider_endpoint" ), JsonRequired]
    public EndpointSignature ProviderEndpoint { get; set; }

    /// <summary>
    /// When "title" is absent, Title stays null after deserialization.
    /// </summary>
    [JsonProperty( PropertyName = "title" )]
    public string Title { get; set; }

    [JsonProperty( PropertyName = "description" )]
    public string Description { get; set; }

    /// <summary>
    /// A JToken, so correlation data may be any JSON value.
    /// </summary>
    [JsonProperty( PropertyName = "correlation_data" )]
    public JToken CorrelationData { get; set; }
}
