using System;
using Newtonsoft.Json;
using Brivimex.Schedule;

namespace Brivimex.AccessControl {
    /// <summary>Object that holds identifier's access.</summary>
    public class IdentifierAccessCheckResultDto {
        /// <summary>Result of access check.</summary>
        [JsonProperty(PropertyName = "result"), JsonRequired]
        public IdentifierAccessCheckResultType Result { get; set; }
        /// <summary>Identifier itself.</summary>
        [JsonProperty(PropertyName = "identifier"), JsonRequired]
        public Identifier Identifier { get; set; }
        /// <summary>Object signature whose access identifier requested.</summary>
        [JsonProperty(PropertyName = "object_signature"), JsonRequired]
        public string ObjectSignature { get; set; }
        /// <summary>Direction specific access schedule associated with given identifier.</summary>
        [JsonProperty(PropertyName = "schedule")]
        public AccessSchedule Schedule { get; set; }
        /// <summary>Direction specific access rules associated with given identifier.</summary>
        [JsonProperty("rules")]
        public ACLRulesDto Rules { get; set; }
        /// <summary>Version of this identifier's access control list.</summary>
        [JsonProperty("version")]
        public uint Version { get; set; }
        /// <summary>List of reasons identifier's access was rejected.</summary>
        [JsonProperty(PropertyName = "reasons")]
        public StringCollection Reasons { get; set; }
    }
}
