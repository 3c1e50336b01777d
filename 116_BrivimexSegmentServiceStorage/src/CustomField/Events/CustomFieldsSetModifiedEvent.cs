/*
 * Event named custom_fields_set_modified that holds the changes between the current and old lists
 * of CustomFieldSetDto.
 */
using System.Collections.Generic;
using System.Linq;

using Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet;

namespace Brivimex.Segment.Service.Storage.CustomField.Events {
    [Name("custom_fields_set_modified")]
    public class CustomFieldsSetModifiedEvent : EntityModifications<CustomFieldSetDto> {
        public CustomFieldsSetModifiedEvent() {

        }

        public CustomFieldsSetModifiedEvent(IEnumerable<CustomFieldSetDto> current, IEnumerable<CustomFieldSetDto> old) {
            // Id is passed as the item key. ToList evaluates the GetChanges result at
            // construction, so later changes to the input sequences do not alter Changes.
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
