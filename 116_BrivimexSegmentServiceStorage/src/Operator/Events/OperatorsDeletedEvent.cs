/*
 * Event tagged operators_deleted whose OperatorDto entries live in the EntityItems base; it can be
 * built empty, from one operator, or from a sequence.
 */
namespace Brivimex.Segment.Service.Storage.Operator.Events {
    using global::System.Collections.Generic;
    using Brivimex.Segment.Service.Storage.Operator.Dto;
    
    /// <summary>
    /// TITLE: OperatorsDeleted
    /// </summary>
    [Name("operators_deleted")]
    public class OperatorsDeletedEvent : EntityItems<OperatorDto> {
        public OperatorsDeletedEvent() {
        }
        
        /// <summary>
        /// Both overloads pass their argument unchanged to the base constructor.
        /// </summary>
        public OperatorsDeletedEvent(OperatorDto item) : 
                base(item) {
        }
        
        public OperatorsDeletedEvent(IEnumerable<OperatorDto> items) : 
                base(items) {
        }
    }
}
