/*
 * Event tagged operators_blocked that records the reason for a block alongside the change list its
 * EntityModifications base holds, computed from current and old operator snapshots.
 */
namespace Brivimex.Segment.Service.Storage.Operator.Events {
    using global::System.ComponentModel.DataAnnotations;
    using global::System.Linq;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Brivimex;
    using Brivimex.Segment.Service.Storage.Operator.Dto;
    using global::System.Collections.Generic;
    
    /// <summary>
    /// TITLE: OperatorsBlocked
    /// </summary>
    [Name("operators_blocked")]
    public class OperatorsBlockedEvent : EntityModifications<OperatorDto> {
        public OperatorsBlockedEvent() {
        }
        
        /// <summary>
        /// TITLE: Reason
        /// </summary>
        [JsonProperty(PropertyName="reason")]
        public string Reason { get; set; }

        /// <summary>
        /// Sets only Reason; Changes stays at whatever the base provides.
        /// </summary>
        public OperatorsBlockedEvent(string reason) {
            Reason = reason;
        }

        /// <summary>
        /// Chains to the reason constructor first, then builds Changes by passing both snapshots to
        /// GetChanges with operator Id as the key and materializing the result into a list.
        /// </summary>
        public OperatorsBlockedEvent(IEnumerable<OperatorDto> current, IEnumerable<OperatorDto> old, string reason) : this(reason)
        {
            Changes = EntityModifications<OperatorDto>.GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
