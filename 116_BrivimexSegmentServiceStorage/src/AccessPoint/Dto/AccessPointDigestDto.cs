/*
 * Short form of an access point, used as the access_points_list item: id, title, endpoint and
 * type. Each is Required.Always, so Newtonsoft deserialization throws when any of them is missing
 * or null.
 */
namespace Brivimex.Segment.Service.Storage.AccessPoint.Dto
{
    using Newtonsoft.Json;
    using Brivimex.AccessPoint;

    public class AccessPointDigestDto
    {
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "title", Required = Required.Always)]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "endpoint", Required = Required.Always)]
        public EndpointSignature Endpoint { get; set; }

        [JsonProperty(PropertyName = "type", Required = Required.Always)]
        public AccessPointType Type { get; set; }
    }
}
