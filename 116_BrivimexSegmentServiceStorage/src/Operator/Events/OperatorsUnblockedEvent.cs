/*
 * Event tagged operators_unblocked pairing a free-text reason with the operator changes its
 * EntityModifications base stores, derived from current and old snapshots.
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
    /// TITLE: OperatorsUnblocked
    /// </summary>
    [Name("operators_unblocked")]
    public class OperatorsUnblockedEvent : EntityModifications<OperatorDto> {
        public OperatorsUnblockedEvent() {
        }
        
        /// <summary>
        /// TITLE: Reason
        /// </summary>
        [JsonProperty(PropertyName="reason")]
        public string Reason { get; set; }

        /// <summary>
        /// Assigns Reason alone, leaving Changes as the base supplies it.
        /// </summary>
        public OperatorsUnblockedEvent(string reason) {
            Reason = reason;
        }

        /// <summary>
        /// Runs the reason constructor before computing Changes, keying operators by Id in
        /// GetChanges and copying the result into a list.
        /// </summary>
        public OperatorsUnblockedEvent(IEnumerable<OperatorDto> current, IEnumerable<OperatorDto> old, string reason) : this(reason)
        {
            Changes = EntityModifications<OperatorDto>.GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
