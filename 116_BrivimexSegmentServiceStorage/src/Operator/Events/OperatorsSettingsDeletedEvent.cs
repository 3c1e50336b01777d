/*
 * Event tagged operators_settings_deleted whose entries are CommonDataDto settings records rather
 * than operators, held by the EntityItems base.
 */
namespace Brivimex.Segment.Service.Storage.Operator.Events {
    using global::System.Collections.Generic;
    using Brivimex.Segment.Service.Storage.Dto;
    
    /// <summary>
    /// TITLE: OperatorsSettingsDeleted
    /// </summary>
    [Name("operators_settings_deleted")]
    public class OperatorsSettingsDeletedEvent : EntityItems<CommonDataDto> {
        public OperatorsSettingsDeletedEvent() {
        }
        
        /// <summary>
        /// The single-record and sequence overloads forward their argument to the base unchanged.
        /// </summary>
        public OperatorsSettingsDeletedEvent(CommonDataDto item) : 
                base(item) {
        }
        
        public OperatorsSettingsDeletedEvent(IEnumerable<CommonDataDto> items) : 
                base(items) {
        }
    }
}
