/*
 * Stored user account: name, text, enabled flag, password, group membership by name, categories
 * and free-form correlation data, keyed by Name.
 */
using System.ComponentModel;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Brivimex.Service.Authenticator {
    [Name("user")]
    public class User {

        [JsonProperty(PropertyName = "name")]
        [JsonRequired]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// A missing enabled key deserializes as true, and a true value is left out when
        /// serializing, so only disabled users carry the key.
        /// </summary>
        [DefaultValue(true)]
        [JsonProperty(PropertyName = "enabled", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool Enabled { get; set; } = true;

        [JsonProperty(PropertyName = "password")]
        public string Password { get; set; }

        /// <summary>
        /// Links the user to a group by its Name. JsonRequired rejects JSON without it.
        /// </summary>
        [JsonProperty(PropertyName = "group_name")]
        [JsonRequired]
        public string GroupName { get; set; }

        [JsonProperty(PropertyName = "categories")]
        public StringCollection Categories { get; set; }

        /// <summary>
        /// Any JSON value, kept as a token without a fixed shape.
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }

        [JsonIgnore]
        public string PrimaryKey => Name;
    }
}
