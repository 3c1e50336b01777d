/*
 * Request shape for changing a set. The set is named by a required Id, with an optional title
 * wrapped in OptionalValue, and the groups are given in mutation form.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet
{
    public class CustomFieldSetMutationDto
    {
        [JsonProperty(PropertyName = "id")]
        [JsonRequired]
        public string Id { get; set; } = null!;

        [JsonProperty(PropertyName = "title")]
        public OptionalValue<string> Title { get; set; }
        

        /// <summary>
        /// This defaults to an empty list, but JsonRequired still makes input without "groups"
        /// fail.
        /// </summary>
        [JsonProperty(PropertyName = "groups")]
        [JsonRequired]
        public List<CustomFieldSetGroupMutationDto> Groups { get; set; } = new List<CustomFieldSetGroupMutationDto>();
    }
}
