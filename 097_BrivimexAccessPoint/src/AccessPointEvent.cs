using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Brivimex.AccessControl;
using Brivimex.AccessPoint.Resources;
using Brivimex.AccessPoint.States;
using Brivimex.Event;
using Brivimex.Event.Verbalized;

namespace Brivimex.AccessPoint
{
    /// <summary>
    /// This is the payload shared by the door events. Its event name travels outside the JSON body,
    /// which is why TypeName and Type are ignored by serialization.
    /// </summary>
    public class AccessPointEvent : ITypeNamed
    {
        [JsonIgnore]
        public string TypeName { get; set; }

        /// <summary>
        /// Type is derived from TypeName, and a null TypeName reads as AccessPointEventType.Undefined.
        /// Setting Type overwrites TypeName with that value's serialization string.
        /// </summary>
        [JsonIgnore]
        public AccessPointEventType Type { get => TypeName?.ToEnum<AccessPointEventType>() ?? AccessPointEventType.Undefined; set => TypeName = value.ToSerializationString(); }

        /// <summary>
        /// This is nullable so an event can carry no direction at all.
        /// </summary>
        [JsonProperty(PropertyName = "direction")]
        public Direction? Direction { get; set; }

        /// <summary>
        /// The list is initialized to empty, so readers need no null check unless a caller assigns
        /// null.
        /// </summary>
        [JsonProperty(PropertyName = "identifiers")]
        public List<Identifier> Identifiers { get; set; } = new List<Identifier>();

        /// <summary>
        /// This is a set, so a reason added twice is stored once. It also starts empty rather than
        /// null.
        /// </summary>
        [JsonProperty(PropertyName = "reasons")]
        public HashSet<AccessPointEventReasonType> Reasons { get; set; } = new HashSet<AccessPointEventReasonType>();
    }
}
