/*
 * Event named custom_fields_modified that holds the changes between the current and old lists of
 * CustomFieldDto.
 */
using System.Collections.Generic;
using System.Linq;

using Brivimex.Segment.Service.Storage.CustomField.Dto;

namespace Brivimex.Segment.Service.Storage.CustomField.Events {
    [Name("custom_fields_modified")]
    public class CustomFieldsModifiedEvent : EntityModifications<CustomFieldDto> {
        public CustomFieldsModifiedEvent() {

        }

        public CustomFieldsModifiedEvent(IEnumerable<CustomFieldDto> current, IEnumerable<CustomFieldDto> old) {
            // Id is passed as the item key. ToList runs GetChanges here, once, not each time
            // Changes is read.
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
