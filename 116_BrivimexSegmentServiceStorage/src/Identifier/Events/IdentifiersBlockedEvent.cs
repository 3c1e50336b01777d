/*
 * Event that carries blocked identifier records, held by the EntityItems base, plus one reason
 * string; the attribute registers it under the Name constant.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Identifier.Events
{
    [Name(Name)]
    public class IdentifiersBlockedEvent : EntityItems<IdentifierDto>
    {
        public const string Name = "identifiers_blocked";
        
        public IdentifiersBlockedEvent() { }

        /// <summary>
        /// Sets only the reason, so the item list comes from the base parameterless constructor
        /// that C# calls implicitly.
        /// </summary>
        public IdentifiersBlockedEvent(string reason)
        {
            Reason = reason;
        }

        public IdentifiersBlockedEvent(IdentifierDto item, string reason) : base(item)
        {
            Reason = reason;
        }

        public IdentifiersBlockedEvent(IEnumerable<IdentifierDto> items, string reason) : base(items)
        {
            Reason = reason;
        }

        [JsonProperty(PropertyName = "reason")]
        public string Reason { get; set; }
    }
}
