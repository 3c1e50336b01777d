/*
 * Short summary of a logical device for list replies: endpoint, id, title and type.
 */
using Newtonsoft.Json;
using Brivimex.LogicalDevice;

using Brivimex.Segment.Service.Storage.Node.Dto;
namespace Brivimex.Segment.Service.Storage.LogicalDevice.Dto
{
    public class LogicalDeviceDigestDto
    {
        /// <summary>
        /// JsonRequired makes Newtonsoft reject input that omits these properties or sets them to
        /// null, so a deserialized digest always has all four.
        /// </summary>
        [JsonProperty(PropertyName = "endpoint"), JsonRequired()]
        public EndpointSignature Endpoint { get; set; }

        [JsonProperty(PropertyName = "id"), JsonRequired()]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "title"), JsonRequired()]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "type"), JsonRequired()]
        public LogicalDeviceType Type { get; set; }
    }
}
