using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Schedule;

namespace Brivimex.AccessControl {
    /// <summary>Object that describes access permissions of given identifier to given object.</summary>
    [Name("acl_entry")]
    public class AclEntryDto {
        /// <summary>The identifier.</summary>
        [JsonProperty(PropertyName = "identifier"), JsonRequired]
        public Identifier Identifier { get; set; }
        /// <summary>The signature to which the Identifier has permissions.</summary>
        [JsonProperty(PropertyName = "object_signature"), JsonRequired]
        public string ObjectSignature { get; set; }
        /// <summary>The schedule defining when the identifier has access.</summary>
        [JsonProperty(PropertyName = "schedule")]
        public JObject Schedule { get; set; }
        /// <summary>The access rules for the identifier.</summary>
        [JsonProperty("rules")]
        public JRaw Rules { get; set; }

        /// <summary>Complex properties related to the secondary direction.</summary>
        [JsonProperty("properties_secondary")]
        public AclEntryPropertiesDto PropertiesSecondary { get; set; }

        /// <summary>The version of this entry.</summary>
        [JsonProperty("version")]
        public uint Version { get; set; } = default;

        /// <summary>Entry identifier.</summary>
        [JsonProperty("id"), JsonIgnore]
        public long Id { get; set; } = default;

        /// <summary>Return composite key representing this entry.</summary>
        [JsonIgnore]
        public AclEntryKeyDto PrimaryKey => new AclEntryKeyDto {
            IdentifierCode = Identifier.Code,
            IdentifierType = Identifier.Type,
            ObjectSignature = ObjectSignature
        };
    }
}
