/*
 * JSON shape of a logical device type: a required name and an optional title and description.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.Informer.WellKnown.Device.Logical
{
    public class LogicalDeviceType
    {
        /// <summary>
        /// A missing "name" makes deserialization throw; title and description stay null when
        /// absent.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        [JsonRequired]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }
    }
}
