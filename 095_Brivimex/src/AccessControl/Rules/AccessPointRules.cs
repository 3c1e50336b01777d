using Newtonsoft.Json;

namespace Brivimex.AccessControl.Rules
{
    /// <summary>
    ///     Rules for <see cref="IAccessPoint"/>.
    /// </summary>
    public class AccessPointRules
    {
        /// <summary>
        ///     Validation mode for people in a group.
        /// </summary>
        [JsonProperty(PropertyName = "group_access_mode")]
        public GroupAccessMode GroupAccessMode { get; set; }
    }
}
