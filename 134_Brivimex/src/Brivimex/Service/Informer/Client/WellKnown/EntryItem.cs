/*
 * A catalog item read from JSON, in which "name" is required and the other fields are optional;
 * Name serves as the lookup key when such items are cached.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Service.Informer.WellKnown;

namespace Brivimex.Service.Informer.Client.WellKnown
{
    public class EntryItem
    {
        [JsonProperty(PropertyName = "name"), JsonRequired] public string Name { get; set; }
        [JsonProperty(PropertyName = "title")] public string Title { get; set; }
        [JsonProperty(PropertyName = "description")] public string Description { get; set; }
        [JsonProperty(PropertyName = "categories")] public StringCollection Categories { get; set; }
        /// <summary>
        /// Excluded from JSON; the cache fills it by resolving the names in Categories.
        /// </summary>
        [JsonIgnore] public List<EntryItem> CategoryItems { get; set; }
    }
}
