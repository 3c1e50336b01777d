/*
 * Event tagged operators_modified that stores, in its EntityModifications base, the changes
 * between two snapshots of operators.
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
    /// TITLE: OperatorsModified
    /// </summary>
    [Name("operators_modified")]
    public class OperatorsModifiedEvent : EntityModifications<OperatorDto> {
        public OperatorsModifiedEvent() {
        }
        
        /// <summary>
        /// GetChanges receives current, then old, with Id as the key; ToList fixes the result so
        /// Changes is not re-evaluated each time it is read.
        /// </summary>
        public OperatorsModifiedEvent(IEnumerable< OperatorDto > current, IEnumerable< OperatorDto > old) {
            Changes = EntityModifications<OperatorDto>.GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
