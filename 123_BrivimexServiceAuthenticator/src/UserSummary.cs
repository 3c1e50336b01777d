/*
 * View of a user without the password, plus an extension that builds it from a User using every
 * other field.
 */
using System.ComponentModel;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Brivimex.Service.Authenticator {
    public class UserSummary {

        [JsonProperty(PropertyName = "name")]
        [JsonRequired]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Same default handling as User.Enabled: an absent key means true, and true is not written
        /// out.
        /// </summary>
        [DefaultValue(true)]
        [JsonProperty(PropertyName = "enabled", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool Enabled { get; set; } = true;

        [JsonProperty(PropertyName = "group_name")]
        [JsonRequired]
        public string GroupName { get; set; }

        [JsonProperty(PropertyName = "categories")]
        public StringCollection Categories { get; set; }

        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }        
    }

    public static partial class Xtensions {

        /// <summary>
        /// Password has no counterpart in UserSummary, so the projection drops it. The remaining
        /// properties, categories and correlation data included, are assigned from the user as they
        /// stand.
        /// </summary>
        public static UserSummary ToSummary(
            this User @this
        ) => new UserSummary() {
            Name = @this.Name,
            Title = @this.Title,
            Description = @this.Description,
            Categories = @this.Categories,
            GroupName = @this.GroupName,
            Enabled = @this.Enabled,
            CorrelationData = @this.CorrelationData
        };
    }
}
