/*
 * Event tagged operators_settings_modified holding the changes between current and old
 * CommonDataDto settings, computed once at construction.
 */
namespace Brivimex.Segment.Service.Storage.Operator.Events {
    using global::System.ComponentModel.DataAnnotations;
    using global::System.Linq;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Brivimex;
    using Brivimex.Segment.Service.Storage.Dto;
    using global::System.Collections.Generic;
    
    /// <summary>
    /// TITLE: OperatorsSettingsModified
    /// </summary>
    [Name("operators_settings_modified")]
    public class OperatorsSettingsModifiedEvent : EntityModifications<CommonDataDto> {
        public OperatorsSettingsModifiedEvent() {
        }
        
        public OperatorsSettingsModifiedEvent(IEnumerable< CommonDataDto > current, IEnumerable< CommonDataDto > old) {
            // The key passed to GetChanges is Owner and Key joined with no separator, so Owner
            // "op1" with Key "theme" yields "op1theme"; ToList copies the result into a list.
            Changes = EntityModifications<CommonDataDto>.GetChanges(current, old, x => x.Owner + x.Key).ToList();
        }
    }
}
