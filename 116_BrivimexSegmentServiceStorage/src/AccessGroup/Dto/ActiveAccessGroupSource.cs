using System;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Dto
{
    /// <summary>
    /// Where an active assignment came from; only Type is required.
    /// </summary>
    public class ActiveAccessGroupSource
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "type")]
        [JsonRequired]
        public TypeClass Type { get; set; }
    }
}
