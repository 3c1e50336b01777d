/*
 * Event tagged operators_password_resetted listing the OperatorDto entries it concerns, stored by
 * the EntityItems base.
 */
namespace Brivimex.Segment.Service.Storage.Operator.Events {
    using global::System.Collections.Generic;
    using Brivimex.Segment.Service.Storage.Operator.Dto;
    
    /// <summary>
    /// TITLE: OperatorsPasswordResetted
    /// </summary>
    [Name("operators_password_resetted")]
    public class OperatorsPasswordResettedEvent : EntityItems<OperatorDto> {
        public OperatorsPasswordResettedEvent() {
        }
        
        /// <summary>
        /// Accepts one operator or, in the next overload, a sequence; both forward their argument
        /// to the base.
        /// </summary>
        public OperatorsPasswordResettedEvent(OperatorDto item) : 
                base(item) {
        }
        
        public OperatorsPasswordResettedEvent(IEnumerable<OperatorDto> items) : 
                base(items) {
        }
    }
}
