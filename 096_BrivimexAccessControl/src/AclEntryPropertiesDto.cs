using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Schedule;

namespace Brivimex.AccessControl {
    /// <summary>Object that describes access control properties.</summary>
    public class AclEntryPropertiesDto {
        /// <summary>The schedule defining when the identifier has access.</summary>
        [JsonProperty(PropertyName = "schedule")]
        public AccessSchedule Schedule { get; set; }
        /// <summary>The access rules for the identifier.</summary>
        [JsonProperty("rules")]
        public JRaw Rules { get; set; }
    }
}
