/*
 * Event named custom_fields_set_added that carries added CustomFieldSetDto items. Its constructors
 * take nothing, one item or a sequence, and pass the last two straight to EntityItems.
 */
using System.Collections.Generic;

using Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet;

namespace Brivimex.Segment.Service.Storage.CustomField.Events {
    [Name("custom_fields_set_added")]
    public class CustomFieldsSetAddedEvent : EntityItems<CustomFieldSetDto> {

        public CustomFieldsSetAddedEvent() {

        }

        public CustomFieldsSetAddedEvent(CustomFieldSetDto item) : base (item) {

        }

        public CustomFieldsSetAddedEvent(IEnumerable<CustomFieldSetDto> items) : base (items) {

        }
    }
}
