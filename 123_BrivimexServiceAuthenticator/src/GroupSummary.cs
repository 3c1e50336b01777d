/*
 * Lighter view of a group for listings: its name, text and categories without topic rules, with
 * room for the member users.
 */
using System.Collections.Generic;

using Newtonsoft.Json;


namespace Brivimex.Service.Authenticator {
    public class GroupSummary {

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
        /// Group.ToSummary leaves this null.
        /// </summary>
        [JsonProperty(PropertyName = "users")]
        public List<UserSummary> Users { get; set; }
    }
}
