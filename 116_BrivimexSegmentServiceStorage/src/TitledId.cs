/*
 * Pairs an id string with a display title for JSON. The Guid constructor stores the id in its
 * ToString form.
 */
using System;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage
{
    public class TitledId
    {
        /// <summary>
        /// The parameterless constructor lets Newtonsoft.Json create instances when deserializing.
        /// </summary>
        public TitledId()
        {
        }

        public TitledId(Guid id, string title = "")
        {
            Id = id.ToString();
            Title = title;
        }

        public TitledId(string id, string title = "")
        {
            Id = id;
            Title = title;
        }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }
    }
}
