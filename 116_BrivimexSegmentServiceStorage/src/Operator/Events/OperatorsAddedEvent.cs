/*
 * Event tagged operators_added that carries OperatorDto entries through the EntityItems base,
 * built empty, from one operator, or from a sequence.
 */
namespace Brivimex.Segment.Service.Storage.Operator.Events {
    using global::System.Collections.Generic;
    using Brivimex.Segment.Service.Storage.Operator.Dto;
    
    /// <summary>
    /// TITLE: OperatorsAdded
    /// </summary>
    [Name("operators_added")]
    public class OperatorsAddedEvent : EntityItems<OperatorDto> {
        public OperatorsAddedEvent() {
        }
        
        /// <summary>
        /// The single-operator and sequence overloads both hand their input straight to the base
        /// constructor.
        /// </summary>
        public OperatorsAddedEvent(OperatorDto item) : 
                base(item) {
        }
        
        public OperatorsAddedEvent(IEnumerable<OperatorDto> items) : 
                base(items) {
        }
    }
}
