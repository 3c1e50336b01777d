using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Brivimex.AccessControl.Rules
{
    /// <summary>
    ///     Rules for <see cref="ISubject"/>.
    /// </summary>
    public class SubjectRules
    {
        /// <summary>
        ///     Territories ids that are owned by user.
        /// </summary>
        [JsonProperty(PropertyName = "owned_territories_ids")]
        public HashSet<string> OwnedTerritoriesIds { get; set; }

        /// <summary>
        ///     Is blocked.
        /// </summary>
        [JsonProperty(PropertyName = "blocked", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        [DefaultValue(false)]
        public bool Blocked { get; set; }
    }
}
