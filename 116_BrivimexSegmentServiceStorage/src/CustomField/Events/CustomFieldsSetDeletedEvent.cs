/*
 * Event named custom_fields_set_deleted that carries removed CustomFieldSetDto items. Its
 * constructors take nothing, one item or a sequence, and pass the last two straight to
 * EntityItems.
 */
using System.Collections.Generic;

using Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet;

namespace Brivimex.Segment.Service.Storage.CustomField.Events {
    [Name("custom_fields_set_deleted")]
    public class CustomFieldsSetDeletedEvent : EntityItems<CustomFieldSetDto> {

        public CustomFieldsSetDeletedEvent() {

        }

        public CustomFieldsSetDeletedEvent(CustomFieldSetDto item) : base (item) {

        }

        public CustomFieldsSetDeletedEvent(IEnumerable<CustomFieldSetDto> items) : base (items) {

        }
    }
}
