using System;
using Newtonsoft.Json;
using NodaTime;

namespace Brivimex.AccessControl {
    /// <summary>Object that holds identifier access request against an signature and direction using
    /// identifier's physical data.</summary>
    public class IdentifierAccessCheckByDataRequestDto {
        /// <summary>Local time when access check should occur. Expressed in TZ of target.</summary>
        [JsonProperty(PropertyName = "timestamp"), JsonRequired]
        public LocalDateTime Timestamp { get; set; }
        /// <summary>Identifier data.</summary>
        [JsonProperty(PropertyName = "identifier_data"), JsonRequired]
        public IdentifierDataCheckDto IdentifierData { get; set; }
        /// <summary>Signature for which to return access.</summary>
        [JsonProperty(PropertyName = "object_signature"), JsonRequired]
        public string ObjectSignature { get; set; }
        /// <summary>The direction through which the identifier intends to access a resource. This is important for
        /// checking time restrictions in concert with direction dependant schedules.</summary>
        [JsonProperty(PropertyName = "direction")]
        public Direction? Direction { get; set; }
    }
}
