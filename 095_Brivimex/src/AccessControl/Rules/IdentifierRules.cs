using System.ComponentModel;
using Newtonsoft.Json;

namespace Brivimex.AccessControl.Rules
{
    /// <summary>
    ///     Rules for <see cref="IIdentifier"/>.
    /// </summary>
    public class IdentifierRules
    {
        /// <summary>
        ///     Is blocked.
        /// </summary>
        [JsonProperty(PropertyName = "blocked", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(false)]
        public bool Blocked { get; set; }
    }
}
