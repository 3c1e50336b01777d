/*
 * Partial edit of one logical device found by its required name; title, description, enabled and
 * correlation data are each wrapped in OptionalValue.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.Sys2Dev.Dto
{
    public class LogicalDeviceMutationDto
    {
        #region Properties
        [JsonProperty(PropertyName = "name"), JsonRequired]
        public string Name { get; set; }

        /// <summary>
        /// Title and description are plain strings here, while the device records use
        /// LocalizedString; type, endpoint, orphaned and categories have no field here.
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        public OptionalValue<string> Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public OptionalValue<string> Description { get; set; }

        [JsonProperty(PropertyName = "enabled")]
        public OptionalValue<bool> IsEnabled { get; set; }

        [JsonProperty(PropertyName = "correlation_data")]
        public OptionalValue<Newtonsoft.Json.Linq.JToken> CorrelationData { get; set; }
        #endregion
    }
}
