/*
 * Event carrying a single OperatorDto as its Item, tagged with the name
 * operator_current_password_modified.
 */
namespace Brivimex.Segment.Service.Storage.Operator.Events {
    using Brivimex.Segment.Service.Storage.Operator.Dto;
    
    /// <summary>
    /// TITLE: OperatorCurrentPasswordModified
    /// </summary>
    [Name("operator_current_password_modified")]
    public class OperatorCurrentPasswordModifiedEvent : EntityItem<OperatorDto> {
        public OperatorCurrentPasswordModifiedEvent() {
        }
        
        /// <summary>
        /// Sets Item directly; the parameterless constructor leaves it at its default.
        /// </summary>
        public OperatorCurrentPasswordModifiedEvent(OperatorDto item) {
            this.Item = item;
        }
    }
}
