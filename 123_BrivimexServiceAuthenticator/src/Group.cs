/*
 * Stored group record with name, display text, categories and topic rules for publishing and
 * subscribing. It also has an extension that projects it to a GroupSummary without the rules.
 */
using Newtonsoft.Json;


namespace Brivimex.Service.Authenticator {
    [Name("group")]
    public class Group {

        [JsonProperty(PropertyName = "name")]
        [JsonRequired]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "categories")]
        public StringCollection Categories { get; set; }

        /// <summary>
        /// Null means no publish restriction, since Check returns Allowed for null rules.
        /// </summary>
        [JsonProperty(PropertyName = "publish_rules")]
        public GroupTopicRules PublishTopicRules { get; set; }

        /// <summary>
        /// Subscribe counterpart of PublishTopicRules, checked the same way. A null value lets any
        /// topic through.
        /// </summary>
        [JsonProperty(PropertyName = "subscribe_rules")]
        public GroupTopicRules SubscribeTopicRules { get; set; }

        /// <summary>
        /// The key is the group's Name; JsonIgnore keeps this property out of the serialized form.
        /// </summary>
        [JsonIgnore]
        public string PrimaryKey => Name;
    }

    public static partial class Xtensions {

        /// <summary>
        /// Users is left null and the topic rules are not carried over.
        /// </summary>
        public static GroupSummary ToSummary(
            this Group @this
        ) => new GroupSummary() {
            Name = @this.Name,
            Title = @this.Title,
            Description = @this.Description,
            Categories = @this.Categories
        };
    }
}
